using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class RnBu2L1Z6dFZHv2L98Iu
{
    public delegate XmlNode Method(XmlNodeList nodes, int index);

    public static readonly Method e8W1ZIeCaMl = (nodes, index) => nodes.Item(index);

    public static XmlNode SEAvaTMRU0C(XmlNodeList nodes, int index, Method method) => method(nodes, index);
}
