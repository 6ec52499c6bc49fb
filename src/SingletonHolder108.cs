using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder108
{
    public delegate Delegate Method(Delegate first, Delegate second);

    public static readonly Method Instance = Delegate.Combine;

    public static readonly Method Instance2 = Delegate.Remove;

    public static Delegate Invoke(Delegate first, Delegate second, Method method) => method(first, second);
}
