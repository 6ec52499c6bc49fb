/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class StringEquality
{
    public delegate bool Method(string first, string second);

    public static readonly Method Instance = (first, second) => first == second;

    public static readonly Method Instance2 = (first, second) => first == second;

    public static bool Invoke(string first, string second, Method method) => method(first, second);
}
