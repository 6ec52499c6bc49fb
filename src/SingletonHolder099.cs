using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder099
{
    public delegate TableLayoutControlCollection Method(TableLayoutPanel panel);

    public static readonly Method Instance = panel => panel.Controls;

    public static TableLayoutControlCollection Invoke(TableLayoutPanel panel, Method method) => method(panel);
}
