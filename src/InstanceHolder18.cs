using DevExpress.Utils;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder18
{
    public delegate object Method(object appearance);

    public static readonly Method Slot1 = appearance => ((AppearanceObject)appearance).Options;

    public static object Invoke(object appearance, Method method) => method(appearance);
}
