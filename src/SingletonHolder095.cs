/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder095
{
    public delegate string Method(ref int value);

    public static readonly Method Instance2 = (ref int value) => value.ToString();

    public static string Invoke(ref int value, Method method) => method(ref value);

    public static string IqHOmc6U8O5(ref int value, Method method) => method(ref value);
}
