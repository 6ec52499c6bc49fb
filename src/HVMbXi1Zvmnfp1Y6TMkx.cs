using System;
using System.Collections;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class HVMbXi1Zvmnfp1Y6TMkx
{
    public delegate IEnumerator Method(Array array);

    public static readonly Method wjp1Z10AX33 = array => array.GetEnumerator();

    public static IEnumerator SEAvaTMRU0C(Array array, Method method) => method(array);
}
