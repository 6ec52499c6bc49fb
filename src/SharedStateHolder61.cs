using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder61
{
    public delegate void Method(Form form, FormBorderStyle style);

    public static readonly Method Instance = (form, style) => form.FormBorderStyle = style;

    public static void Invoke(Form form, FormBorderStyle style, Method method) => method(form, style);
}
