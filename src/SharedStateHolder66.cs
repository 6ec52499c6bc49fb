using System.Collections.Generic;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder66
{
    public delegate string Method(string separator, IEnumerable<string> values);

    public static readonly Method Instance = string.Join;

    public static string Invoke(string separator, IEnumerable<string> values, Method method) => method(separator, values);
}
