using System.Globalization;
using System.Threading;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class PathCombiner
{
    public delegate CultureInfo Method(Thread thread);

    public static readonly Method Instance = thread => thread.CurrentUICulture;

    public static CultureInfo Invoke(Thread thread, Method method) => method(thread);
}
