using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StreamByteReader
{
    public delegate int Method(object collection);

    public static readonly Method Cvp1Z9nrQJQ = collection => ((XmlAttributeCollection)collection).Count;

    public static readonly Method fYA1ZSepLIY = collection => ((XmlNodeList)collection).Count;

    public static int SEAvaTMRU0C(object collection, Method method) => method(collection);
}
