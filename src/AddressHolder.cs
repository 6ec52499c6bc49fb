using System.IO;
using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class AddressHolder
{
    public delegate XmlWriter Method(TextWriter output, XmlWriterSettings settings);

    public static readonly Method Instance = XmlWriter.Create;

    public static XmlWriter IqHOmc6U8O5(TextWriter output, XmlWriterSettings settings, Method method) => method(output, settings);
}
