using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder32
{
    public delegate void Method(XmlDocument document, XmlWriter writer);

    public static readonly Method Instance = (document, writer) => document.Save(writer);

    public static void IqHOmc6U8O5(XmlDocument document, XmlWriter writer, Method method) => method(document, writer);
}
