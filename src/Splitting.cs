/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class Splitting
{
    public delegate string[] Method(string text, char[] separators);

    public static readonly Method Qja11iXPdVm = (text, separators) => text.Split(separators);

    public static string[] SEAvaTMRU0C(string text, char[] separators, Method method) => method(text, separators);
}
