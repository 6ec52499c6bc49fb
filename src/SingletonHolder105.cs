/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder105
{
    public delegate int Method(ref bool value);

    public static readonly Method Instance = (ref bool value) => value.GetHashCode();

    public static int Invoke(ref bool value, Method method) => method(ref value);
}
