using System;
using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder109
{
    public delegate Version Method(AssemblyName name);

    public static readonly Method Instance = name => name.Version;

    public static Version Invoke(AssemblyName name, Method method) => method(name);
}
