using DevExpress.Utils;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder49
{
    public delegate void Method(object options, WordWrap wrap);

    public static readonly Method Instance = (options, wrap) => ((TextOptions)options).WordWrap = wrap;

    public static void Invoke(object options, WordWrap wrap, Method method) => method(options, wrap);
}
