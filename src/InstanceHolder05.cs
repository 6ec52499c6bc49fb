using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder05
{
    public delegate XmlAttribute Method(XmlAttributeCollection attributes, XmlAttribute attribute);

    public static readonly Method Slot1 = (attributes, attribute) => attributes.Append(attribute);

    public static XmlAttribute Invoke(XmlAttributeCollection attributes, XmlAttribute attribute, Method method) => method(attributes, attribute);

    public static XmlAttribute IqHOmc6U8O5(XmlAttributeCollection attributes, XmlAttribute attribute, Method method) => method(attributes, attribute);
}
