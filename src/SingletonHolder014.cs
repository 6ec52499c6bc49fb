using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder014
{
    public delegate char[] Method();

    public static readonly Method Instance = Path.GetInvalidFileNameChars;

    public static readonly Method Instance2 = Path.GetInvalidPathChars;

    public static char[] IqHOmc6U8O5(Method method) => method();
}
