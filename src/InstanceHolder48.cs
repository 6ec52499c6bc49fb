/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder48
{
    public delegate string Method(string text, int start);

    public static readonly Method Slot2 = (text, start) => text.Substring(start);

    public static string IqHOmc6U8O5(string text, int start, Method method) => method(text, start);
}
