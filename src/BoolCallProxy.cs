using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraWaitForm;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BoolCallProxy
{
    public delegate void Method(object target, bool value);

    public static readonly Method Slot3 = (target, value) => ((Control)target).ResumeLayout(value);

    public static readonly Method Slot6 = (target, value) => ((AppearanceOptions)target).UseBackColor = value;

    public static readonly Method Slot7 = (target, value) => ((AppearanceOptions)target).UseFont = value;

    public static readonly Method Slot17 = (target, value) => ((Control)target).ResumeLayout(value);

    public static readonly Method Slot19 = (target, value) => ((ProgressPanel)target).AutoHeight = value;

    public static void Invoke(object target, bool value, Method method) => method(target, value);
}
