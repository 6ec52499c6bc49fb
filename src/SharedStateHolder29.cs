/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder29
{
    public delegate int Method(string text, char[] characters);

    public static readonly Method Instance = (text, characters) => text.IndexOfAny(characters);

    public static int IqHOmc6U8O5(string text, char[] characters, Method method) => method(text, characters);
}
