/*
 * Wraps string-producing calls as delegate fields and passes each one to a forwarder that just
 * invokes it. Most fields call ToString. Others read the Fragment, Query or Path of a UriBuilder,
 * or lower-case a string, and these cast their object argument, so a value of another type throws
 * InvalidCastException.
 */
using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BuilderText
{
    public delegate string Method(object value);

    public static readonly Method Default = value => value.ToString();

    public static readonly Method DescribeTarget = value => value.ToString();

    public static readonly Method E6uhhVtj9Z6 = value => ((UriBuilder)value).Fragment;

    public static readonly Method FormatToken = value => value.ToString();

    public static readonly Method Instance = value => value.ToString();

    /// <summary>
    /// ToLowerInvariant lower-cases with invariant casing rules, whatever the current culture is.
    /// </summary>
    public static readonly Method Slot1 = value => ((string)value).ToLowerInvariant();

    public static readonly Method Token = value => value.ToString();

    public static readonly Method f5nhhersZQY = value => ((UriBuilder)value).Query;

    public static readonly Method fKAhhjvKSRt = value => ((UriBuilder)value).Path;

    /// <summary>
    /// Unlike Slot1, ToLower uses the current culture's casing rules, so the result can vary by
    /// culture.
    /// </summary>
    public static readonly Method nECh8JMK31S = value => ((string)value).ToLower();

    public static readonly Method nNuhSOO76RE = value => value.ToString();

    /// <summary>
    /// Every forwarder below does the same thing: it returns method(value).
    /// </summary>
    public static string Convert(object value, Method method) => method(value);

    public static string Describe(object value, Method method) => method(value);

    public static string Format(object value, Method method) => method(value);

    public static string GetText(object value, Method method) => method(value);

    public static string Invoke(object value, Method method) => method(value);

    public static string IqHOmc6U8O5(object value, Method method) => method(value);
}
