using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder72
{
    public delegate byte Method(string text, int fromBase);

    public static readonly Method Instance = Convert.ToByte;

    public static byte IqHOmc6U8O5(string text, int fromBase, Method method) => method(text, fromBase);
}
