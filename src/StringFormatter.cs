using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringFormatter
{
    public delegate string Method(Encoding encoding, byte[] bytes);

    public static readonly Method Handler = (encoding, bytes) => encoding.GetString(bytes);

    public static string Invoke(Encoding encoding, byte[] bytes, Method method) => method(encoding, bytes);
}
