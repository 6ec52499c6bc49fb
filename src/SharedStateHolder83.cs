using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder83
{
    public delegate void Method(Array source, int sourceIndex, Array destination, int destinationIndex, int length);

    public static readonly Method Primary = Array.Copy;

    public static void Invoke(Array source, int sourceIndex, Array destination, int destinationIndex, int length, Method method) => method(source, sourceIndex, destination, destinationIndex, length);
}
