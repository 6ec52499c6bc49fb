using System;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class HashHolder
{
    public delegate void Method(WebView2 view, EventHandler<CoreWebView2InitializationCompletedEventArgs> handler);

    public static readonly Method Instance = (view, handler) => view.CoreWebView2InitializationCompleted += handler;

    public static void Call(WebView2 view, EventHandler<CoreWebView2InitializationCompletedEventArgs> handler, Method method) => method(view, handler);
}
