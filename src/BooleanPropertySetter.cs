using System.Reflection;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BooleanPropertySetter
{
    public delegate void Method(object target, bool value);

    public static readonly Method Instance = (target, value) => ((WebView2)target).AllowExternalDrop = value;

    // DoubleBuffered is protected; the proxy sets it for the form that passes itself.
    public static readonly Method Slot1 = (target, value) => typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    public static void Call(object target, bool value, Method method) => method(target, value);

    public static void Invoke(object target, bool value, Method method) => method(target, value);
}
