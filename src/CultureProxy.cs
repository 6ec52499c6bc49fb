using System.Globalization;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CultureProxy
{
    public delegate CultureInfo Method(string name);

    public static readonly Method Lookup = CultureInfo.GetCultureInfo;

    public static CultureInfo Invoke(string name, Method method) => method(name);
}
