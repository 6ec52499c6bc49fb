using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NodeListSelector
{
    public delegate XmlNodeList Method(XmlNode node, string xpath, XmlNamespaceManager namespaces);

    public static readonly Method Instance = (node, xpath, namespaces) => node.SelectNodes(xpath, namespaces);

    public static XmlNodeList Invoke(XmlNode node, string xpath, XmlNamespaceManager namespaces, Method method) => method(node, xpath, namespaces);
}
