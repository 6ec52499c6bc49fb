/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder38
{
    public delegate bool Method(string text);

    public static readonly Method Slot1 = string.IsNullOrEmpty;

    public static readonly Method Slot2 = string.IsNullOrWhiteSpace;

    public static readonly Method Slot4 = string.IsNullOrEmpty;

    public static readonly Method Slot5 = string.IsNullOrWhiteSpace;

    public static bool Invoke(string text, Method method) => method(text);

    public static bool IqHOmc6U8O5(string text, Method method) => method(text);
}
