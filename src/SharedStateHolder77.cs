using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder77
{
    public delegate void Method(object target);

    public static readonly Method Secondary = GC.SuppressFinalize;

    public static void Invoke(object target, Method method) => method(target);

    public static void IqHOmc6U8O5(object target, Method method) => method(target);
}
