using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class Ky2PBf1ZY00nAgBnWgwF
{
    public delegate XmlAttributeCollection Method(XmlNode node);

    public static readonly Method vvy1ZtM5D6M = node => node.Attributes;

    public static XmlAttributeCollection SEAvaTMRU0C(XmlNode node, Method method) => method(node);
}
