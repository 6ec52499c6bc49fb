/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder57
{
    public delegate bool Method(object first, object second);

    public static readonly Method Slot1 = object.Equals;

    public static bool Invoke(object first, object second, Method method) => method(first, second);
}
