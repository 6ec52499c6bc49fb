/*
 * Holds delegates that each cast an untyped target and read one string from it: its ToString, a
 * control's Text, an exception's Message, a culture's language code, or a part of a Uri or
 * UriBuilder. Call, Invoke and IqHOmc6U8O5 all just run the given delegate.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder124
{
    public delegate string Method(object target);

    /// <summary>
    /// A null target throws NullReferenceException here and in every other field; a target of the
    /// wrong type throws InvalidCastException.
    /// </summary>
    public static readonly Method Instance = target => target.ToString();

    public static readonly Method Instance2 = target => ((Control)target).Text;

    public static readonly Method Instance3 = target => ((Exception)target).Message;

    // Instance5 and Instance6 turn the current UI culture into the saved language choice.
    public static readonly Method Instance5 = target => ((CultureInfo)target).TwoLetterISOLanguageName;

    /// <summary>
    /// The invariant rules give the same result under any culture, e.g. "EN" becomes "en".
    /// </summary>
    public static readonly Method Instance6 = target => ((string)target).ToLowerInvariant();

    public static readonly Method Instance10 = target => ((Uri)target).Scheme;

    public static readonly Method Instance11 = target => ((Uri)target).UserInfo;

    public static readonly Method Instance12 = target => ((Uri)target).Host;

    public static readonly Method Instance13 = target => ((Uri)target).AbsolutePath;

    public static readonly Method Instance14 = target => ((Uri)target).Query;

    public static readonly Method Instance15 = target => ((Uri)target).Fragment;

    public static readonly Method Instance16 = target => ((Uri)target).Authority;

    public static readonly Method Instance17 = target => ((UriBuilder)target).Password;

    public static readonly Method Instance18 = target => ((UriBuilder)target).UserName;

    public static readonly Method Instance19 = target => ((UriBuilder)target).Host;

    public static readonly Method Instance20 = target => ((UriBuilder)target).Scheme;

    public static string Call(object target, Method method) => method(target);

    public static string Invoke(object target, Method method) => method(target);

    public static string IqHOmc6U8O5(object target, Method method) => method(target);
}
