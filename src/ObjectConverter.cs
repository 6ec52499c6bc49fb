using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ObjectConverter
{
    public delegate Type Method(object value);

    public static readonly Method First = value => value.GetType();

    public static readonly Method Instance = value => value.GetType();

    public static readonly Method Second = value => value.GetType();

    public static Type Invoke(object value, Method method) => method(value);
}
