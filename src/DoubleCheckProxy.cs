/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class DoubleCheckProxy
{
    public delegate bool Method(double value);

    public static readonly Method Infinite = double.IsInfinity;

    public static readonly Method NotANumber = double.IsNaN;

    public static bool Invoke(double value, Method method) => method(value);
}
