using DevExpress.XtraTreeList.Nodes;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder073
{
    public delegate object Method(object node, object column);

    public static readonly Method Instance2 = (node, column) => ((TreeListNode)node).GetValue(column);

    public static object Invoke(object node, object column, Method method) => method(node, column);
}
