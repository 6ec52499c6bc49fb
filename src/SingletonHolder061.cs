using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder061
{
    public delegate void Method(WebView2 view, double factor);

    public static readonly Method Instance3 = (view, factor) => view.ZoomFactor = factor;

    public static void Call(WebView2 view, double factor, Method method) => method(view, factor);
}
