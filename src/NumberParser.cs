/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NumberParser
{
    public delegate bool Method(string text, ref int result);

    public static readonly Method Handler = (string text, ref int result) => int.TryParse(text, out result);

    public static bool Invoke(string text, ref int result, Method method) => method(text, ref result);
}
