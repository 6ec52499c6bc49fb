using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SeqX9x1ZVYByhOre70RI
{
    public delegate Type Method(object value);

    public static readonly Method jOs1Z01vWU5 = value => value.GetType();

    public static Type SEAvaTMRU0C(object value, Method method) => method(value);
}
