using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class TextDecoder
{
    public delegate string Method(string path);

    public static readonly Method IQEOzSeFLf3 = Path.GetFileName;

    public static readonly Method s5HhOnRZHwC = Path.GetFileNameWithoutExtension;

    public static string IqHOmc6U8O5(string path, Method method) => method(path);
}
