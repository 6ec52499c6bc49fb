using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder74
{
    public delegate byte Method(int value);

    public static readonly Method Slot1 = Convert.ToByte;

    public static byte Invoke(int value, Method method) => method(value);

    public static byte IqHOmc6U8O5(int value, Method method) => method(value);
}
