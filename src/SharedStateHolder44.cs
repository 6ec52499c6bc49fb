using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder44
{
    public delegate void Method(ThreadExceptionEventHandler handler);

    public static readonly Method Instance = handler => Application.ThreadException += handler;

    public static void Call(ThreadExceptionEventHandler handler, Method method) => method(handler);
}
