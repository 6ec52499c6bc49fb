using System.Windows.Forms;
using DevExpress.XtraWaitForm;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder95
{
    public delegate void Method(object target, string value);

    public static readonly Method Slot01 = (target, value) => ((Control)target).Name = value;

    public static readonly Method Slot02 = (target, value) => ((Control)target).Name = value;

    public static readonly Method Slot05 = (target, value) => ((ProgressPanel)target).Caption = value;

    public static readonly Method Slot06 = (target, value) => ((ProgressPanel)target).Description = value;

    public static void Call(object target, string value, Method method) => method(target, value);

    public static void Invoke(object target, string value, Method method) => method(target, value);
}
