using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class Text2
{
    public delegate string Method(object value);

    public static readonly Method LSI1ZFNE8yK = value => ((XmlNode)value).Name;

    public static readonly Method Lkx1siY2wbI = value => value.ToString();

    public static readonly Method RLH11enYlUe = value => ((string)value).Trim();

    public static readonly Method a1M1sISNl0y = value => ((XmlAttribute)value).Value;

    public static readonly Method xuX1Zw2WEFS = value => ((XmlNode)value).InnerText;

    public static string SEAvaTMRU0C(object value, Method method) => method(value);
}
