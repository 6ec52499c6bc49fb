using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder17
{
    public delegate void Method(bool value);

    public static readonly Method Slot1 = Application.SetCompatibleTextRenderingDefault;

    public static void Call(bool value, Method method) => method(value);
}
