using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BytesProxy
{
    public delegate byte[] Method(Encoding encoding, string text);

    public static readonly Method GetBytes = (encoding, text) => encoding.GetBytes(text);

    public static byte[] Invoke(Encoding encoding, string text, Method method) => method(encoding, text);
}
