using Microsoft.Win32;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BadgeHolder
{
    public delegate void Method(string keyName, string valueName, object value);

    public static readonly Method Instance = Registry.SetValue;

    public static void Invoke(string keyName, string valueName, object value, Method method) => method(keyName, valueName, value);
}
