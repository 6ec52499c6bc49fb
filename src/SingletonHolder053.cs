using Microsoft.Win32;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder053
{
    public delegate object Method(string keyName, string valueName, object defaultValue);

    public static readonly Method Instance = Registry.GetValue;

    public static object Call(string keyName, string valueName, object defaultValue, Method method) => method(keyName, valueName, defaultValue);
}
