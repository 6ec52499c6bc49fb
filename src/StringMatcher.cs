using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringMatcher
{
    public delegate bool Method(string text, string value, StringComparison comparison);

    public static readonly Method Handler = string.Equals;

    public static readonly Method Nv21Zx8hfpm = string.Equals;

    public static readonly Method Suffix = (text, value, comparison) => text.EndsWith(value, comparison);

    public static bool Invoke(string text, string value, StringComparison comparison, Method method) => method(text, value, comparison);

    public static bool SEAvaTMRU0C(string text, string value, StringComparison comparison, Method method) => method(text, value, comparison);
}
