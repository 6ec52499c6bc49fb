using System.Globalization;
using System.Resources;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class AuthHolder
{
    public delegate string Method(ResourceManager manager, string name, CultureInfo culture);

    public static readonly Method Instance = (manager, name, culture) => manager.GetString(name, culture);

    public static string GetString(ResourceManager manager, string name, CultureInfo culture, Method method) => method(manager, name, culture);

    public static string GetResourceString(ResourceManager manager, string name, CultureInfo culture, Method method) => method(manager, name, culture);
}
