using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ButtonDialogResult
{
    public delegate void Method(IButtonControl button, DialogResult result);

    public static readonly Method Instance = (button, result) => button.DialogResult = result;

    public static void Invoke(IButtonControl button, DialogResult result, Method method) => method(button, result);
}
