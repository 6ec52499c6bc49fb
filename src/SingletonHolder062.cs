using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder062
{
    public delegate XmlNodeList Method(XmlDocument document, string name);

    public static readonly Method Instance = (document, name) => document.GetElementsByTagName(name);

    public static XmlNodeList Invoke(XmlDocument document, string name, Method method) => method(document, name);
}
