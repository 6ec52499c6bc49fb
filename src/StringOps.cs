using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringOps
{
    public delegate bool Method(string first, string second, StringComparison comparison);

    public static readonly Method Instance = string.Equals;

    public static bool Invoke(string first, string second, StringComparison comparison, Method method) => method(first, second, comparison);
}
