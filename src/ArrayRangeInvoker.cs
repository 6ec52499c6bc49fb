using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ArrayRangeInvoker
{
    public delegate void Method(Array array, int index, int length);

    public static readonly Method Handler = Array.Reverse;

    public static void Invoke(Array array, int index, int length, Method method) => method(array, index, length);
}
