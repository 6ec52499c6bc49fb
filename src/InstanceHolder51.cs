using System.ComponentModel;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder51
{
    public delegate void Method(ComponentResourceManager resources, object value, string name);

    public static readonly Method Slot1 = (resources, value, name) => resources.ApplyResources(value, name);

    public static void Call(ComponentResourceManager resources, object value, string name, Method method) => method(resources, value, name);

    public static void Invoke(ComponentResourceManager resources, object value, string name, Method method) => method(resources, value, name);
}
