/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringUtil
{
    public delegate bool Method(string first, string second);

    public static readonly Method n9qOJ4WgVbx = string.Equals;

    public static bool IqHOmc6U8O5(string first, string second, Method method) => method(first, second);
}
