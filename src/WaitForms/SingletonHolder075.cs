using DevExpress.XtraWaitForm;

namespace WaitForms;

/// <summary>
/// The obfuscator's call proxy as the wait form's site uses it: there the slot sets the progress
/// panel's image offset.
/// </summary>
internal static class SingletonHolder075
{
    public delegate void Method(ProgressPanel panel, int value);

    public static readonly Method Instance5 = (panel, value) => panel.ImageHorzOffset = value;

    public static void Invoke(ProgressPanel panel, int value, Method method) => method(panel, value);
}
