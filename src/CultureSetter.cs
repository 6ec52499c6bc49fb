using System.Globalization;
using System.Threading;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class CultureSetter
{
    public delegate void Method(Thread thread, CultureInfo culture);

    public static readonly Method Slot1 = (thread, culture) => thread.CurrentCulture = culture;

    public static readonly Method Slot2 = (thread, culture) => thread.CurrentUICulture = culture;

    public static void Call(Thread thread, CultureInfo culture, Method method) => method(thread, culture);
}
