using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder012
{
    public delegate DateTimeOffset Method(string text, IFormatProvider provider);

    public static readonly Method Instance = DateTimeOffset.Parse;

    public static DateTimeOffset Invoke(string text, IFormatProvider provider, Method method) => method(text, provider);
}
