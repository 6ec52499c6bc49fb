/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder01
{
    public delegate string Method(string format, object arg0);

    public static readonly Method Primary = string.Format;

    public static string Invoke(string format, object arg0, Method method) => method(format, arg0);
}
