using System.ComponentModel;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder73
{
    public delegate object Method(ComponentResourceManager resources, string name);

    public static readonly Method Slot1 = (resources, name) => resources.GetObject(name);

    public static object Invoke(ComponentResourceManager resources, string name, Method method) => method(resources, name);
}
