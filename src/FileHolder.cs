using System;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FileHolder
{
    public delegate void Method(Control control, EventHandler handler);

    public static readonly Method Slot1 = (control, handler) => control.Click += handler;

    public static void Invoke(Control control, EventHandler handler, Method method) => method(control, handler);
}
