namespace Runtime;

/// <summary>
/// The obfuscator's start-up hook. The program calls it before any protected code runs;
/// there is nothing to prepare here.
/// </summary>
internal static class StartupController
{
    public static void Initialize()
    {
    }
}
