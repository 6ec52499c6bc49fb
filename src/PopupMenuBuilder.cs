using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class PopupMenuBuilder
{
    public delegate void Method(XmlWriterSettings settings, bool value);

    public static readonly Method M7bhqv2uL6A = (settings, value) => settings.OmitXmlDeclaration = value;

    public static readonly Method WlOhqAwA1Ck = (settings, value) => settings.Indent = value;

    public static readonly Method n1yhqBug9Ip = (settings, value) => settings.NewLineOnAttributes = value;

    public static void IqHOmc6U8O5(XmlWriterSettings settings, bool value, Method method) => method(settings, value);
}
