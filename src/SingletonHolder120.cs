using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder120
{
    public delegate object Method(object target);

    public static readonly Method Instance6 = target => ((IEnumerator)target).Current;

    public static readonly Method Instance7 = target => ((Array)target).Clone();

    // MemberwiseClone is protected; the proxy makes the shallow copy for the object that passes itself.
    public static readonly Method Instance8 = target => typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);

    public static object Invoke(object target, Method method) => method(target);

    public static object IqHOmc6U8O5(object target, Method method) => method(target);
}
