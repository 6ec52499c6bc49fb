using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SlotHolder
{
    public delegate void Method(object target, bool value);

    public static readonly Method Slot13 = (target, value) => ((FormIconOptions)target).ShowIcon = value;

    public static readonly Method Slot15 = (target, value) => ((Form)target).MinimizeBox = value;

    public static readonly Method Slot16 = (target, value) => ((Form)target).ShowInTaskbar = value;

    public static readonly Method Slot17 = (target, value) => ((Control)target).ResumeLayout(value);

    public static readonly Method Slot18 = (target, value) => ((Control)target).ResumeLayout(value);

    public static void Call(object target, bool value, Method method) => method(target, value);
}
