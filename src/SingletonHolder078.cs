using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder078
{
    public delegate void Method(Form form, IButtonControl button);

    public static readonly Method Instance = (form, button) => form.CancelButton = button;

    public static void Invoke(Form form, IButtonControl button, Method method) => method(form, button);
}
