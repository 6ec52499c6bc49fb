using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder117
{
    public delegate bool Method(DateTimeOffset first, DateTimeOffset second);

    public static readonly Method Instance = (first, second) => first > second;

    public static bool Invoke(DateTimeOffset first, DateTimeOffset second, Method method) => method(first, second);
}
