using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BlockWriter
{
    public delegate void Method(Stream stream, byte[] buffer, int offset, int count);

    public static readonly Method kvahlJGnLDK = (stream, buffer, offset, count) => stream.Write(buffer, offset, count);

    public static void IqHOmc6U8O5(Stream stream, byte[] buffer, int offset, int count, Method method) => method(stream, buffer, offset, count);
}
