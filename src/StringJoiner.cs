/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringJoiner
{
    public delegate string Method(string first, string second, string third, string fourth);

    public static readonly Method Handler = string.Concat;

    public static string Invoke(string first, string second, string third, string fourth, Method method) => method(first, second, third, fourth);
}
