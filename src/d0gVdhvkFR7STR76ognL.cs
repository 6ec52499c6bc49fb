/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class d0gVdhvkFR7STR76ognL
{
    public delegate string Method(string format, object arg0, object arg1);

    public static readonly Method lbY119mjVdL = string.Format;

    public static string SEAvaTMRU0C(string format, object arg0, object arg1, Method method) => method(format, arg0, arg1);
}
