using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder40
{
    public delegate long Method(Stream stream);

    public static readonly Method Slot3 = stream => stream.Position;

    public static readonly Method Slot4 = stream => stream.Length;

    public static long Invoke(Stream stream, Method method) => method(stream);

    public static long IqHOmc6U8O5(Stream stream, Method method) => method(stream);
}
