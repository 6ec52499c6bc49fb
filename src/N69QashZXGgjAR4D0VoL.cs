/*
 * Holds string-setting calls as delegates, most assigning one part of a UriBuilder and one loading
 * XML text into an XmlDocument. A caller passes the target, the value and one of these fields to
 * the forwarder, which runs it; each field casts the target itself, so a wrong type throws
 * InvalidCastException.
 */
using System;
using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class N69QashZXGgjAR4D0VoL
{
    public delegate void Method(object target, string value);

    public static readonly Method GJuhhFe7TgZ = (target, value) => ((UriBuilder)target).Host = value;

    public static readonly Method NeBhhiyqdyi = (target, value) => ((UriBuilder)target).Query = value;

    public static readonly Method SI9hh9Nbagq = (target, value) => ((UriBuilder)target).Password = value;

    public static readonly Method YNBhhDQe1ZF = (target, value) => ((UriBuilder)target).Path = value;

    public static readonly Method ftqhhXT2JYr = (target, value) => ((UriBuilder)target).Scheme = value;

    /// <summary>
    /// LoadXml replaces the document's content with the parsed text; malformed text throws
    /// XmlException.
    /// </summary>
    public static readonly Method isFhqaQLjIq = (target, value) => ((XmlDocument)target).LoadXml(value);

    public static readonly Method pmbhhnLpfPe = (target, value) => ((UriBuilder)target).UserName = value;

    public static readonly Method tgshhYTKeKY = (target, value) => ((UriBuilder)target).Fragment = value;

    /// <summary>
    /// A null method throws NullReferenceException.
    /// </summary>
    public static void IqHOmc6U8O5(object target, string value, Method method) => method(target, value);
}
