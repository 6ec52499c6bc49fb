using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ClusterHolder
{
    public delegate void Method(Form form);

    public static readonly Method Instance = Application.Run;

    public static void Call(Form form, Method method) => method(form);
}
