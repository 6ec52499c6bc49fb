using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder12
{
    public delegate byte[] Method(uint value);

    public static readonly Method Slot2 = BitConverter.GetBytes;

    public static byte[] IqHOmc6U8O5(uint value, Method method) => method(value);
}
