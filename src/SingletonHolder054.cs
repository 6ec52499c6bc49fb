using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder054
{
    public delegate void Method(RadioButton button, bool value);

    public static readonly Method Instance15 = (button, value) => button.Checked = value;

    public static readonly Method Instance16 = (button, value) => button.TabStop = value;

    public static readonly Method Instance17 = (button, value) => button.UseVisualStyleBackColor = value;

    public static void Invoke(RadioButton button, bool value, Method method) => method(button, value);
}
