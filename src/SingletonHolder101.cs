using System.IO;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder101
{
    public delegate string Method(string first, string second);

    public static readonly Method Instance = string.Concat;

    public static readonly Method Instance2 = Path.Combine;

    public static readonly Method Instance4 = string.Concat;

    public static string CreateBandTemplate(string first, string second, Method method) => method(first, second);

    public static string Invoke(string first, string second, Method method) => method(first, second);

    public static string IqHOmc6U8O5(string first, string second, Method method) => method(first, second);
}
