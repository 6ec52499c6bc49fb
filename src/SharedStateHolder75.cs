using DevExpress.XtraEditors;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder75
{
    public delegate object Method(object form);

    public static readonly Method Instance = form => ((XtraForm)form).IconOptions;

    public static object Call(object form, Method method) => method(form);

    public static object Invoke(object form, Method method) => method(form);
}
