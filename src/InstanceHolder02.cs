using System;
using System.Threading;
using Microsoft.Web.WebView2.Core;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder02
{
    public delegate Exception Method(EventArgs args);

    public static readonly Method Slot1 = args => ((CoreWebView2InitializationCompletedEventArgs)args).InitializationException;

    public static readonly Method Slot2 = args => ((ThreadExceptionEventArgs)args).Exception;

    public static Exception Call(EventArgs args, Method method) => method(args);
}
