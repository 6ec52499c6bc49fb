using System;
using System.Xml;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class u425TIOzoWprMarnDP6j
{
    public delegate void Method(object target);

    public static readonly Method Slot9 = target => ((IDisposable)target).Dispose();

    public static readonly Method Slot10 = target => ((XmlWriter)target).Flush();

    public static void IqHOmc6U8O5(object target, Method method) => method(target);
}
