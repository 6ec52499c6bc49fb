using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FolderHolder
{
    public delegate double Method(double first, double second);

    public static readonly Method Slot4 = Math.Pow;

    public static readonly Method Slot5 = Math.Min;

    public static readonly Method Slot6 = Math.Max;

    public static double Invoke(double first, double second, Method method) => method(first, second);

    public static double IqHOmc6U8O5(double first, double second, Method method) => method(first, second);
}
