using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class GraphHolder
{
    public delegate string Method(Encoding encoding, byte[] bytes);

    public static readonly Method Secondary = (encoding, bytes) => encoding.GetString(bytes);

    public static string Decode2(Encoding encoding, byte[] bytes, Method method) => method(encoding, bytes);
}
