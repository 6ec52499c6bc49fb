using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder06
{
    public delegate DialogResult Method(Form form);

    public static readonly Method Instance = form => form.ShowDialog();

    public static DialogResult Call(Form form, Method method) => method(form);
}
