namespace Traversal
{
    /// <summary>
    /// The order in which a tree is written out: each node before its children, or level by
    /// level.
    /// </summary>
    internal enum TraversalOrder
    {
        PreOrder,
        LevelOrder
    }
}
