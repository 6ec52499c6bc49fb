using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class MethodProxy
{
    public delegate void Method(IDisposable target);

    public static readonly Method Slot9 = target => target.Dispose();

    public static void ReleaseElement(IDisposable target, Method method) => method(target);
}
