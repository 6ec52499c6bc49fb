/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder90
{
    public delegate string Method(ref long value);

    public static readonly Method Instance = (ref long value) => value.ToString();

    public static string Invoke(ref long value, Method method) => method(ref value);
}
