using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder122
{
    public delegate XmlNode Method(XmlNodeList nodes, int index);

    public static readonly Method Instance = (nodes, index) => nodes.Item(index);

    public static XmlNode Invoke(XmlNodeList nodes, int index, Method method) => method(nodes, index);
}
