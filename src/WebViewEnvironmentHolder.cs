using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class WebViewEnvironmentHolder
{
    public delegate Task<CoreWebView2Environment> Method(string browserFolder, string userDataFolder, CoreWebView2EnvironmentOptions options);

    public static readonly Method Instance = CoreWebView2Environment.CreateAsync;

    public static Task<CoreWebView2Environment> Call(string browserFolder, string userDataFolder, CoreWebView2EnvironmentOptions options, Method method) => method(browserFolder, userDataFolder, options);
}
