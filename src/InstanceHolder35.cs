using System.IO;
using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder35
{
    public delegate void Method(XmlDocument document, Stream stream);

    public static readonly Method Slot1 = (document, stream) => document.Load(stream);

    public static void Invoke(XmlDocument document, Stream stream, Method method) => method(document, stream);
}
