using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class GKLFXWvWJvwJmkcBupv8
{
    public delegate object Method(FieldInfo field, object target);

    public static readonly Method DhH1Zfw3jRQ = (field, target) => field.GetValue(target);

    public static object SEAvaTMRU0C(FieldInfo field, object target, Method method) => method(field, target);
}
