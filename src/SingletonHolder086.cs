using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder086
{
    public delegate void Method(Control.ControlCollection controls, Control control);

    public static readonly Method Instance = (controls, control) => controls.Add(control);

    public static void Call(Control.ControlCollection controls, Control control, Method method) => method(controls, control);

    public static void Invoke(Control.ControlCollection controls, Control control, Method method) => method(controls, control);
}
