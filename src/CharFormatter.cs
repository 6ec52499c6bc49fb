/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CharFormatter
{
    public delegate string Method(ref char value);

    public static readonly Method GlU1YswDwvE = (ref char value) => value.ToString();

    public static string SEAvaTMRU0C(ref char value, Method method) => method(ref value);
}
