using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ReportNames
{
    public delegate Assembly Method();

    public static readonly Method Instance = Assembly.GetExecutingAssembly;

    public static Assembly Invoke(Method method) => method();
}
