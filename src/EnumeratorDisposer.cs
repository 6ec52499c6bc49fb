using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EnumeratorDisposer
{
    public delegate void Method(IDisposable target);

    public static readonly Method Dispose = target => target.Dispose();

    public static readonly Method Rm6116I8IbQ = target => target.Dispose();

    public static void Invoke(IDisposable target, Method method) => method(target);

    public static void SEAvaTMRU0C(IDisposable target, Method method) => method(target);
}
