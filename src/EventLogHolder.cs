using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EventLogHolder
{
    public delegate string Method(ref char value, IFormatProvider provider);

    public static readonly Method Instance = (ref char value, IFormatProvider provider) => value.ToString(provider);

    public static string IqHOmc6U8O5(ref char value, IFormatProvider provider, Method method) => method(ref value, provider);
}
