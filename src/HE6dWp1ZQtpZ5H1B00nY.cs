using System.Collections.Generic;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class HE6dWp1ZQtpZ5H1B00nY
{
    public delegate string Method(string separator, IEnumerable<string> values);

    public static readonly Method BP81ZAc356J = string.Join;

    public static string SEAvaTMRU0C(string separator, IEnumerable<string> values, Method method) => method(separator, values);
}
