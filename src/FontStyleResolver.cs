using System.Drawing;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FontStyleResolver
{
    public delegate Color Method();

    public static readonly Method Instance = () => Color.White;

    public static readonly Method Slot1 = () => Color.Transparent;

    public static Color Call(Method method) => method();

    public static Color Invoke(Method method) => method();
}
