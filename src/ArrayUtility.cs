using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ArrayUtility
{
    public delegate void Method(Array source, Array destination, int index);

    public static readonly Method CopyTo = (source, destination, index) => source.CopyTo(destination, index);

    public static void Invoke(Array source, Array destination, int index, Method method) => method(source, destination, index);
}
