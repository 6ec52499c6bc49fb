using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class UHy1S511WwNEPcuItDZU
{
    public delegate Type Method(RuntimeTypeHandle handle);

    public static readonly Method lqu11z9QBjh = Type.GetTypeFromHandle;

    public static Type SEAvaTMRU0C(RuntimeTypeHandle handle, Method method) => method(handle);
}
