/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class MGPj8thhPUmFOL1xyiH4
{
    public delegate int Method(ref byte value);

    public static readonly Method Lh0hhJ16DVC = (ref byte value) => value.GetHashCode();

    public static int IqHOmc6U8O5(ref byte value, Method method) => method(ref value);
}
