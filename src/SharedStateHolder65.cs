using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder65
{
    public delegate string Method(ref int value, IFormatProvider provider);

    public static readonly Method Instance = (ref int value, IFormatProvider provider) => value.ToString(provider);

    public static string Invoke(ref int value, IFormatProvider provider, Method method) => method(ref value, provider);

    public static string IqHOmc6U8O5(ref int value, IFormatProvider provider, Method method) => method(ref value, provider);
}
