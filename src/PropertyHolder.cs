/*
 * Holds setters for boolean properties of WinForms and DevExpress objects as delegates that share
 * one signature. A call site picks a slot and hands it, with the target and the value, to Invoke,
 * which runs it. Each slot casts the untyped target to the type it needs, so a target of any other
 * type throws InvalidCastException.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class PropertyHolder
{
    public delegate void Method(object target, bool value);

    public static readonly Method Slot2 = (target, value) => ((AppearanceOptions)target).UseTextOptions = value;

    public static readonly Method Slot13 = (target, value) => ((FormIconOptions)target).ShowIcon = value;

    public static readonly Method Slot14 = (target, value) => ((Form)target).MaximizeBox = value;

    public static readonly Method Slot15 = (target, value) => ((Form)target).MinimizeBox = value;

    public static readonly Method Slot16 = (target, value) => ((Form)target).ShowInTaskbar = value;

    /// <summary>
    /// With true, ResumeLayout also runs any pending layout at once; with false, it only lets
    /// layout run again.
    /// </summary>
    public static readonly Method Slot17 = (target, value) => ((Control)target).ResumeLayout(value);

    public static readonly Method Slot18 = (target, value) => ((Control)target).ResumeLayout(value);

    public static void Invoke(object target, bool value, Method method) => method(target, value);
}
