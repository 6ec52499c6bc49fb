using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder16
{
    public delegate string Method(ref Guid value, string format);

    public static readonly Method Instance = (ref Guid value, string format) => value.ToString(format);

    public static string Invoke(ref Guid value, string format, Method method) => method(ref value, format);
}
