using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NumberFormatProxy
{
    public delegate string Method(ref double value, string format, IFormatProvider provider);

    public static readonly Method Format = (ref double value, string format, IFormatProvider provider) => value.ToString(format, provider);

    public static string Invoke(ref double value, string format, IFormatProvider provider, Method method) => method(ref value, format, provider);
}
