using System;
using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class DispatchHolder
{
    public delegate int Method(object target);

    public static readonly Method Slot1 = target => ((string)target).Length;

    public static readonly Method Slot13 = target => ((string)target).Length;

    public static readonly Method Slot14 = target => ((Uri)target).Port;

    public static readonly Method Slot15 = target => ((UriBuilder)target).Port;

    public static readonly Method Slot17 = target => ((XmlNodeList)target).Count;

    public static readonly Method Slot19 = target => target.GetHashCode();

    public static int Invoke(object target, Method method) => method(target);

    public static int IqHOmc6U8O5(object target, Method method) => method(target);
}
