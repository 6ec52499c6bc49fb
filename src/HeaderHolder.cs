/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class HeaderHolder
{
    public delegate string Method(string format, object arg0, object arg1);

    public static readonly Method Secondary = string.Format;

    public static string Invoke(string format, object arg0, object arg1, Method method) => method(format, arg0, arg1);

    public static string IqHOmc6U8O5(string format, object arg0, object arg1, Method method) => method(format, arg0, arg1);
}
