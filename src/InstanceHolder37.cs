using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder37
{
    public delegate XmlAttribute Method(XmlDocument document, string name);

    public static readonly Method Slot1 = (document, name) => document.CreateAttribute(name);

    public static XmlAttribute Invoke(XmlDocument document, string name, Method method) => method(document, name);

    public static XmlAttribute IqHOmc6U8O5(XmlDocument document, string name, Method method) => method(document, name);
}
