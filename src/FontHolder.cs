using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FontHolder
{
    public delegate XmlNameTable Method(XmlDocument document);

    public static readonly Method Instance = document => document.NameTable;

    public static XmlNameTable Invoke(XmlDocument document, Method method) => method(document);
}
