using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder71
{
    public delegate double Method(double value);

    public static readonly Method Slot4 = Math.Floor;

    public static readonly Method Slot5 = Math.Ceiling;

    public static readonly Method Slot6 = Math.Abs;

    public static double Invoke(double value, Method method) => method(value);
}
