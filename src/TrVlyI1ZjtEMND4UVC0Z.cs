using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class TrVlyI1ZjtEMND4UVC0Z
{
    public delegate Array Method(Type type);

    public static readonly Method hly1Zc9pV3k = Enum.GetValues;

    public static Array SEAvaTMRU0C(Type type, Method method) => method(type);
}
