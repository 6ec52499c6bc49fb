using System.Windows.Forms;

namespace WebViewHost;

/// <summary>
/// The obfuscator's call proxy as the web view form's site uses it: there the slot asks whether a
/// call must be marshalled to the control's thread.
/// </summary>
internal static class EnumeratorHelper
{
    public delegate bool Method(Control control);

    public static readonly Method Instance = control => control.InvokeRequired;

    public static bool Call(Control control, Method method) => method(control);
}
