using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder24
{
    public delegate void Method(WebView2 view, CoreWebView2CreationProperties properties);

    public static readonly Method Instance = (view, properties) => view.CreationProperties = properties;

    public static void Call(WebView2 view, CoreWebView2CreationProperties properties, Method method) => method(view, properties);
}
