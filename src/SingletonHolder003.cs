using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder003
{
    public delegate DialogResult Method(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

    public static readonly Method Instance = MessageBox.Show;

    public static DialogResult Call(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Method method) => method(owner, text, caption, buttons, icon);
}
