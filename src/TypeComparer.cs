using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class TypeComparer
{
    public delegate bool Method(Type first, Type second);

    public static readonly Method Instance = (first, second) => first != second;

    public static bool Invoke(Type first, Type second, Method method) => method(first, second);
}
