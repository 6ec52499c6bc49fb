using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder056
{
    public delegate void Method(ContainerControl control, AutoScaleMode mode);

    public static readonly Method Instance = (control, mode) => control.AutoScaleMode = mode;

    public static void Call(ContainerControl control, AutoScaleMode mode, Method method) => method(control, mode);

    public static void Invoke(ContainerControl control, AutoScaleMode mode, Method method) => method(control, mode);
}
