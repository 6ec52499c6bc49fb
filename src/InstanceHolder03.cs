using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder03
{
    public delegate string Method(int value, int toBase);

    public static readonly Method Slot1 = Convert.ToString;

    public static string IqHOmc6U8O5(int value, int toBase, Method method) => method(value, toBase);
}
