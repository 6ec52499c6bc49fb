/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder030
{
    public delegate string Method(string first, string second, string third, string fourth);

    public static readonly Method Instance = string.Concat;

    public static string Invoke(string first, string second, string third, string fourth, Method method) => method(first, second, third, fourth);

    public static string IqHOmc6U8O5(string first, string second, string third, string fourth, Method method) => method(first, second, third, fourth);
}
