using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StreamSeeker
{
    public delegate void Method(Stream stream, long position);

    public static readonly Method Instance = (stream, position) => stream.Position = position;

    public static readonly Method SetPosition = (stream, position) => stream.Position = position;

    public static void Invoke(Stream stream, long position, Method method) => method(stream, position);
}
