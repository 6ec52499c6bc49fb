using DevExpress.Utils;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class WordWrapSettings
{
    public delegate object Method(object appearance);

    public static readonly Method Instance = appearance => ((AppearanceObject)appearance).TextOptions;

    public static object Invoke(object appearance, Method method) => method(appearance);
}
