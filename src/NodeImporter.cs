using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NodeImporter
{
    public delegate XmlNode Method(XmlDocument document, XmlNode node, bool deep);

    public static readonly Method Instance = (document, node, deep) => document.ImportNode(node, deep);

    public static XmlNode Invoke(XmlDocument document, XmlNode node, bool deep, Method method) => method(document, node, deep);
}
