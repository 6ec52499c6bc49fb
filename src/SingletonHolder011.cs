using System.IO;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder011
{
    public delegate string Method();

    // The web view keeps its user data in a folder under this one.
    public static readonly Method Instance = Path.GetTempPath;

    // The page shown after start-up lies under this folder, beside the preview's assets.
    public static readonly Method Instance2 = () => Application.StartupPath;

    public static string Call(Method method) => method();
}
