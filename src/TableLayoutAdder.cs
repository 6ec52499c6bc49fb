using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class TableLayoutAdder
{
    public delegate void Method(TableLayoutControlCollection controls, Control control, int column, int row);

    public static readonly Method Instance = (controls, control, column, row) => controls.Add(control, column, row);

    public static readonly Method Slot1 = (controls, control, column, row) => controls.Add(control, column, row);

    public static void Invoke(TableLayoutControlCollection controls, Control control, int column, int row, Method method) => method(controls, control, column, row);
}
