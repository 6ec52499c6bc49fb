using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder96
{
    public delegate XmlNode Method(XmlNode parent, XmlNode child);

    public static readonly Method Instance = (parent, child) => parent.AppendChild(child);

    public static XmlNode Invoke(XmlNode parent, XmlNode child, Method method) => method(parent, child);

    public static XmlNode IqHOmc6U8O5(XmlNode parent, XmlNode child, Method method) => method(parent, child);
}
