/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder089
{
    public delegate char Method(string text, int index);

    public static readonly Method Instance2 = (text, index) => text[index];

    public static char IqHOmc6U8O5(string text, int index, Method method) => method(text, index);
}
