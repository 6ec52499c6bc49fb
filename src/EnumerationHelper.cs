using System.Collections;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class EnumerationHelper
{
    public delegate bool Method(IEnumerator enumerator);

    public static readonly Method MoveNext = enumerator => enumerator.MoveNext();

    public static readonly Method N1y11S386Gr = enumerator => enumerator.MoveNext();

    public static bool Invoke(IEnumerator enumerator, Method method) => method(enumerator);

    public static bool SEAvaTMRU0C(IEnumerator enumerator, Method method) => method(enumerator);
}
