using DevExpress.XtraTreeList;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class NodeFinder
{
    public delegate object Method(object tree);

    public static readonly Method Instance = tree => ((TreeList)tree).Nodes;

    public static object Invoke(object tree, Method method) => method(tree);
}
