using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder091
{
    public delegate void Method(TableLayoutPanel panel, Control control, int span);

    public static readonly Method Instance = (panel, control, span) => panel.SetColumnSpan(control, span);

    public static void Invoke(TableLayoutPanel panel, Control control, int span, Method method) => method(panel, control, span);
}
