using System.Globalization;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder24
{
    public delegate CultureInfo Method();

    public static readonly Method Slot1 = () => CultureInfo.InvariantCulture;

    public static CultureInfo GetText(Method method) => method();

    public static CultureInfo Invoke(Method method) => method();

    public static CultureInfo IqHOmc6U8O5(Method method) => method();
}
