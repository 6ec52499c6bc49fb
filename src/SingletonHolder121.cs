using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder121
{
    public delegate bool Method(string first, string second, StringComparison comparison);

    public static readonly Method Instance2 = string.Equals;

    public static bool AreEqual(string first, string second, StringComparison comparison, Method method) => method(first, second, comparison);

    public static bool IqHOmc6U8O5(string first, string second, StringComparison comparison, Method method) => method(first, second, comparison);
}
