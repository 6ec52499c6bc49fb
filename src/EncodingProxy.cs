using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EncodingProxy
{
    public delegate Encoding Method();

    public static readonly Method Default = () => Encoding.Default;

    public static Encoding Invoke(Method method) => method();
}
