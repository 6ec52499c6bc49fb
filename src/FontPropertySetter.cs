using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FontPropertySetter
{
    public delegate void Method(object target, Color color);

    public static readonly Method Instance = (target, color) => ((WebView2)target).DefaultBackgroundColor = color;

    public static readonly Method Slot1 = (target, color) => ((AppearanceObject)target).BackColor = color;

    public static readonly Method Slot2 = (target, color) => ((Control)target).BackColor = color;

    public static void Call(object target, Color color, Method method) => method(target, color);

    public static void Invoke(object target, Color color, Method method) => method(target, color);
}
