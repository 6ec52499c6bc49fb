using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EnumeratorHelper
{
    public delegate bool Method(object target);

    public static readonly Method Advance = target => ((IEnumerator)target).MoveNext();

    public static readonly Method Instance = target => ((IEnumerator)target).MoveNext();

    public static readonly Method Slot1 = target => ((Control)target).Focus();

    public static readonly Method Slot2 = target => ((RadioButton)target).Checked;

    // Its one site passes the result of a string comparison.
    public static readonly Method iIfOJ5ftcfG = Convert.ToBoolean;

    public static bool Invoke(object target, Method method) => method(target);

    public static bool IqHOmc6U8O5(object target, Method method) => method(target);
}
