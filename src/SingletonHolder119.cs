/*
 * Holds one-call delegates that take an untyped target, cast it to the type they need and run one
 * parameterless member on it: Dispose, BeginInit, EndInit, Close, SuspendLayout or PerformLayout.
 * Call and Invoke both just run the given delegate on the target.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder119
{
    public delegate void Method(object target);

    /// <summary>
    /// A target of another type throws InvalidCastException at the cast; a null target passes the
    /// cast but throws NullReferenceException at the call.
    /// </summary>
    public static readonly Method Instance = target => ((IDisposable)target).Dispose();

    public static readonly Method Instance2 = target => ((ISupportInitialize)target).BeginInit();

    public static readonly Method Instance4 = target => ((ISupportInitialize)target).EndInit();

    public static readonly Method Instance6 = target => ((Form)target).Close();

    /// <summary>
    /// Instance8 and LayoutSlot1 make this same call.
    /// </summary>
    public static readonly Method Instance7 = target => ((Control)target).SuspendLayout();

    public static readonly Method Instance8 = target => ((Control)target).SuspendLayout();

    public static readonly Method Instance19 = target => ((Control)target).PerformLayout();

    public static readonly Method LayoutSlot1 = target => ((Control)target).SuspendLayout();

    public static readonly Method LayoutSlot2 = target => ((Control)target).PerformLayout();

    public static void Call(object target, Method method) => method(target);

    public static void Invoke(object target, Method method) => method(target);
}
