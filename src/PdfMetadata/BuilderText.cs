using System.Xml;

namespace PdfMetadata;

/// <summary>
/// The obfuscator's call proxy as the XMP reader's sites use it: there the slot reads a node's
/// text.
/// </summary>
internal static class BuilderText
{
    public delegate string Method(XmlNode node);

    public static readonly Method Instance = node => node.InnerText;

    public static string Invoke(XmlNode node, Method method) => method(node);
}
