using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class DateFormatter
{
    public delegate string Method(ref DateTime value, string format);

    public static readonly Method Instance = (ref DateTime value, string format) => value.ToString(format);

    public static string Invoke(ref DateTime value, string format, Method method) => method(ref value, format);
}
