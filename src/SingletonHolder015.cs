using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder015
{
    public delegate string Method(IFormatProvider provider, string format, object arg0, object arg1);

    public static readonly Method Instance = string.Format;

    public static string Invoke(IFormatProvider provider, string format, object arg0, object arg1, Method method) => method(provider, format, arg0, arg1);
}
