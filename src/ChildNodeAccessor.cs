using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ChildNodeAccessor
{
    public delegate XmlAttributeCollection Method(XmlNode node);

    public static readonly Method Instance = node => node.Attributes;

    public static readonly Method bo5hSJkYjXj = node => node.Attributes;

    public static XmlAttributeCollection Invoke(XmlNode node, Method method) => method(node);

    public static XmlAttributeCollection IqHOmc6U8O5(XmlNode node, Method method) => method(node);
}
