using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NumberRounder
{
    public delegate double Method(double value, int digits);

    public static readonly Method Round = Math.Round;

    public static double Invoke(double value, int digits, Method method) => method(value, digits);
}
