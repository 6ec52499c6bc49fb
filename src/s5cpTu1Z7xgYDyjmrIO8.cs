/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class s5cpTu1Z7xgYDyjmrIO8
{
    public delegate string Method(string first, string second, string third, string fourth);

    public static readonly Method HGY1ZpYHU4Y = string.Concat;

    public static string SEAvaTMRU0C(string first, string second, string third, string fourth, Method method) => method(first, second, third, fourth);
}
