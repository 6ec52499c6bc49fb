/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class PdfMessageFormatter
{
    public delegate string Method(string first, string second, string third);

    public static readonly Method OVF1ZhJdE4W = string.Concat;

    public static string SEAvaTMRU0C(string first, string second, string third, Method method) => method(first, second, third);
}
