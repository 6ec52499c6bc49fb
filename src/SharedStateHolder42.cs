using DevExpress.XtraTreeList.Nodes;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SharedStateHolder42
{
    public delegate object Method(object nodes, int index);

    public static readonly Method Instance = (nodes, index) => ((TreeListNodes)nodes)[index];

    public static object Invoke(object nodes, int index, Method method) => method(nodes, index);
}
