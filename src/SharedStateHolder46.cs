/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder46
{
    public delegate int Method(string text, char value);

    public static readonly Method Secondary = (text, value) => text.IndexOf(value);

    public static int IqHOmc6U8O5(string text, char value, Method method) => method(text, value);
}
