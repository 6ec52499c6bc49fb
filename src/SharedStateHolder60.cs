/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder60
{
    public delegate int Method(ref int value, int other);

    public static readonly Method Instance = (ref int value, int other) => value.CompareTo(other);

    public static int Invoke(ref int value, int other, Method method) => method(ref value, other);
}
