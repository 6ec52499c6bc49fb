using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder104
{
    public delegate XmlNodeType Method(XmlNode node);

    public static readonly Method Instance = node => node.NodeType;

    public static XmlNodeType Invoke(XmlNode node, Method method) => method(node);
}
