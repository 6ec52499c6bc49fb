using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder028
{
    public delegate int Method(bool value);

    public static readonly Method Instance = Convert.ToInt32;

    public static int IqHOmc6U8O5(bool value, Method method) => method(value);
}
