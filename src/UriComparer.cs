using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class UriComparer
{
    public delegate bool Method(Uri first, Uri second);

    public static readonly Method Instance = (first, second) => first == second;

    public static bool Call(Uri first, Uri second, Method method) => method(first, second);
}
