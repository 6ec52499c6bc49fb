using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class jkcQkl1ZsSn48VFc0obJ
{
    public delegate XmlNodeList Method(XmlNode node);

    public static readonly Method R0Q1ZOKkoDD = node => node.ChildNodes;

    public static XmlNodeList SEAvaTMRU0C(XmlNode node, Method method) => method(node);
}
