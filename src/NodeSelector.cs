using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NodeSelector
{
    public delegate XmlNode Method(XmlNode node, string xpath, XmlNamespaceManager namespaces);

    public static readonly Method Instance = (node, xpath, namespaces) => node.SelectSingleNode(xpath, namespaces);

    public static XmlNode Invoke(XmlNode node, string xpath, XmlNamespaceManager namespaces, Method method) => method(node, xpath, namespaces);
}
