using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder113
{
    public delegate void Method(XmlNamespaceManager manager, string prefix, string uri);

    public static readonly Method Instance = (manager, prefix, uri) => manager.AddNamespace(prefix, uri);

    public static void Invoke(XmlNamespaceManager manager, string prefix, string uri, Method method) => method(manager, prefix, uri);
}
