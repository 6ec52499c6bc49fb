using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder090
{
    public delegate int Method(Stream stream);

    public static readonly Method Instance = stream => stream.ReadByte();

    public static int Invoke(Stream stream, Method method) => method(stream);
}
