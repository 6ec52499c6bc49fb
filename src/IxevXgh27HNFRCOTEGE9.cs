using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class IxevXgh27HNFRCOTEGE9
{
    public delegate void Method(Array array, int index, int length);

    public static readonly Method Pp0h2kPNH0d = Array.Reverse;

    public static void IqHOmc6U8O5(Array array, int index, int length, Method method) => method(array, index, length);
}
