using System.Collections;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class FilterHolder
{
    public delegate IEnumerator Method(IEnumerable items);

    public static readonly Method Secondary = items => items.GetEnumerator();

    public static IEnumerator Invoke(IEnumerable items, Method method) => method(items);
}
