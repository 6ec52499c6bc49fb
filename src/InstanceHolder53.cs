using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder53
{
    public delegate XmlText Method(XmlDocument document, string text);

    public static readonly Method Slot1 = (document, text) => document.CreateTextNode(text);

    public static XmlText Invoke(XmlDocument document, string text, Method method) => method(document, text);

    public static XmlText IqHOmc6U8O5(XmlDocument document, string text, Method method) => method(document, text);
}
