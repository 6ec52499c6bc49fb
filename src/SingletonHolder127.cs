using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder127
{
    public delegate DateTime Method();

    public static readonly Method Instance = () => DateTime.Now;

    public static DateTime Invoke(Method method) => method();
}
