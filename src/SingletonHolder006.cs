using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder006
{
    public delegate bool Method(object value, IFormatProvider provider);

    public static readonly Method Instance = Convert.ToBoolean;

    public static bool Invoke(object value, IFormatProvider provider, Method method) => method(value, provider);
}
