using System.Collections;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class RmvjL2vEy6oHmy3mZfZl
{
    public delegate object Method(IEnumerator enumerator);

    public static readonly Method bNC1ZZenW2B = enumerator => enumerator.Current;

    public static object SEAvaTMRU0C(IEnumerator enumerator, Method method) => method(enumerator);
}
