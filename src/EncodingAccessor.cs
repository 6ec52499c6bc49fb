using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EncodingAccessor
{
    public delegate Encoding Method();

    public static readonly Method FallbackEncoding = () => Encoding.BigEndianUnicode;

    public static readonly Method NameEncoding = () => Encoding.ASCII;

    public static Encoding Invoke(Method method) => method();
}
