using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EngineHolder
{
    public delegate XmlNodeList Method(XmlNode node);

    public static readonly Method Instance = node => node.ChildNodes;

    public static XmlNodeList Invoke(XmlNode node, Method method) => method(node);
}
