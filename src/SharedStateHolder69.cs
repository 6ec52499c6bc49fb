/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder69
{
    public delegate string Method(ref byte value);

    public static readonly Method Instance = (ref byte value) => value.ToString();

    public static string IqHOmc6U8O5(ref byte value, Method method) => method(ref value);
}
