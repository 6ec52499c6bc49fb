using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ByteEncoding
{
    public delegate byte[] Method(Encoding encoding, string text);

    public static readonly Method Handler = (encoding, text) => encoding.GetBytes(text);

    public static readonly Method Slot = (encoding, text) => encoding.GetBytes(text);

    public static readonly Method Target = (encoding, text) => encoding.GetBytes(text);

    public static readonly Method Y36hlBRryrc = (encoding, text) => encoding.GetBytes(text);

    public static byte[] Encode(Encoding encoding, string text, Method method) => method(encoding, text);

    public static byte[] Invoke(Encoding encoding, string text, Method method) => method(encoding, text);

    public static byte[] IqHOmc6U8O5(Encoding encoding, string text, Method method) => method(encoding, text);
}
