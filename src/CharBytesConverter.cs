using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CharBytesConverter
{
    public delegate byte[] Method(char value);

    public static readonly Method Handler = BitConverter.GetBytes;

    public static byte[] Invoke(char value, Method method) => method(value);
}
