/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class TrimProxy
{
    public delegate string Method(string text, char[] characters);

    public static readonly Method LeadingZeros = (text, characters) => text.TrimStart(characters);

    public static readonly Method TrailingPoint = (text, characters) => text.TrimEnd(characters);

    public static readonly Method TrailingZeros = (text, characters) => text.TrimEnd(characters);

    public static string Invoke(string text, char[] characters, Method method) => method(text, characters);
}
