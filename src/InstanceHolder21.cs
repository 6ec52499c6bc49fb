/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder21
{
    public delegate string Method(string text, int start, int length);

    public static readonly Method Slot1 = (text, start, length) => text.Substring(start, length);

    public static readonly Method Slot2 = (text, start, length) => text.Substring(start, length);

    public static string Invoke(string text, int start, int length, Method method) => method(text, start, length);

    public static string IqHOmc6U8O5(string text, int start, int length, Method method) => method(text, start, length);
}
