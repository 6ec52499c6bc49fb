using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder05
{
    public delegate Type Method(RuntimeTypeHandle handle);

    public static readonly Method Instance = Type.GetTypeFromHandle;

    public static Type Call(RuntimeTypeHandle handle, Method method) => method(handle);

    public static Type Invoke(RuntimeTypeHandle handle, Method method) => method(handle);
}
