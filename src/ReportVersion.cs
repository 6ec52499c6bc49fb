using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ReportVersion
{
    public delegate AssemblyName Method(Assembly assembly);

    public static readonly Method Instance = assembly => assembly.GetName();

    public static AssemblyName Invoke(Assembly assembly, Method method) => method(assembly);
}
