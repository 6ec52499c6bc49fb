using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder075
{
    public delegate void Method(UriBuilder builder, int value);

    public static readonly Method Instance18 = (builder, value) => builder.Port = value;

    public static void IqHOmc6U8O5(UriBuilder builder, int value, Method method) => method(builder, value);
}
