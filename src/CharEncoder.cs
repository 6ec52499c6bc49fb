using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CharEncoder
{
    public delegate byte[] Method(char value);

    public static readonly Method Primary = BitConverter.GetBytes;

    public static readonly Method xbVh28gQFeR = BitConverter.GetBytes;

    public static byte[] Invoke(char value, Method method) => method(value);

    public static byte[] IqHOmc6U8O5(char value, Method method) => method(value);
}
