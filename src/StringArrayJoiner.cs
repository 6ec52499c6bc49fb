/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringArrayJoiner
{
    public delegate string Method(string[] values);

    public static readonly Method LH51Z4Eb2Av = string.Concat;

    public static string SEAvaTMRU0C(string[] values, Method method) => method(values);
}
