using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder54
{
    public delegate Task Method(WebView2 view, CoreWebView2Environment environment);

    public static readonly Method Slot1 = (view, environment) => view.EnsureCoreWebView2Async(environment);

    public static Task Call(WebView2 view, CoreWebView2Environment environment, Method method) => method(view, environment);
}
