/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringFormatter2
{
    public delegate string Method(string first, string second);

    public static readonly Method Concat = string.Concat;

    public static readonly Method UOF1ZBrA55Z = string.Concat;

    public static string Invoke(string first, string second, Method method) => method(first, second);

    public static string SEAvaTMRU0C(string first, string second, Method method) => method(first, second);
}
