using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class DisposeHelper
{
    public delegate void Method(Stream stream);

    public static readonly Method Slot12 = stream => stream.Dispose();

    public static void Invoke(Stream stream, Method method) => method(stream);
}
