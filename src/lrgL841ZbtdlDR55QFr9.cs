using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class lrgL841ZbtdlDR55QFr9
{
    public delegate XmlNodeType Method(XmlNode node);

    public static readonly Method Y0C1ZXr1q0g = node => node.NodeType;

    public static XmlNodeType SEAvaTMRU0C(XmlNode node, Method method) => method(node);
}
