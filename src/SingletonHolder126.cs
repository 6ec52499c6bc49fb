/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder126
{
    public delegate string Method(string first, string second, string third);

    public static readonly Method Instance2 = string.Concat;

    public static string Concat(string first, string second, string third, Method method) => method(first, second, third);

    public static string Invoke(string first, string second, string third, Method method) => method(first, second, third);

    public static string IqHOmc6U8O5(string first, string second, string third, Method method) => method(first, second, third);
}
