/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CharStringConverter
{
    public delegate string Method(ref char value);

    public static readonly Method px9hQHW9SHD = (ref char value) => value.ToString();

    public static string IqHOmc6U8O5(ref char value, Method method) => method(ref value);
}
