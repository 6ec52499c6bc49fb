using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder08
{
    public delegate XmlElement Method(XmlDocument document, string name);

    public static readonly Method Instance = (document, name) => document.CreateElement(name);

    public static XmlElement Invoke(XmlDocument document, string name, Method method) => method(document, name);
}
