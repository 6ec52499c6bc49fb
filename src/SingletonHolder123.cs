using DevExpress.XtraWaitForm;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder123
{
    public delegate object Method(object panel);

    public static readonly Method Instance = panel => ((ProgressPanel)panel).Appearance;

    public static readonly Method Instance2 = panel => ((ProgressPanel)panel).AppearanceCaption;

    public static readonly Method Instance3 = panel => ((ProgressPanel)panel).AppearanceDescription;

    public static object Invoke(object panel, Method method) => method(panel);
}
