using System;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SourceSetter
{
    public delegate void Method(WebView2 view, Uri source);

    public static readonly Method Instance = (view, source) => view.Source = source;

    public static void Call(WebView2 view, Uri source, Method method) => method(view, source);
}
