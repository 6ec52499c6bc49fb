using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ByteWriter
{
    public delegate void Method(Stream stream, byte value);

    public static readonly Method dlVh23CGRQ3 = (stream, value) => stream.WriteByte(value);

    public static void IqHOmc6U8O5(Stream stream, byte value, Method method) => method(stream, value);
}
