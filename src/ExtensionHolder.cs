using System.Threading;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ExtensionHolder
{
    public delegate Thread Method();

    public static readonly Method Instance = () => Thread.CurrentThread;

    public static Thread Call(Method method) => method();

    public static Thread Invoke(Method method) => method();
}
