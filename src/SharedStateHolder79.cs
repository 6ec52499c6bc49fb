using DevExpress.XtraEditors;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder79
{
    public delegate object Method(object label);

    public static readonly Method Primary = label => ((LabelControl)label).Appearance;

    public static object Invoke(object label, Method method) => method(label);
}
