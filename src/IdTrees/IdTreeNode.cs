using System.Collections.Generic;
using ByteTrees;
using NodeTree;
using PageTrees;
using RangeIndexing;

namespace IdTrees;

/// <summary>
/// A tree of entries keyed by byte strings, such as the ID tree of the structure tree root or a
/// name tree; keys are ordered byte by byte.
/// </summary>
internal class IdTreeNode : RangeTree<byte[]>
{
    readonly ByteTreeNode root;

    readonly ByteComparer comparer;

    /// <summary>
    /// The wrapper is cached in the node's tag, so one node gives one tree.
    /// </summary>
    internal static IdTreeNode Wrap(PageTreeNode node)
    {
        if (node.GetTag() == null)
        {
            node.SetTag(new IdTreeNode(node));
        }
        return (IdTreeNode)node.GetTag();
    }

    internal static IdTreeNode FromNode(PageTreeNode node)
    {
        return Wrap(node);
    }

    public IdTreeNode()
    {
        comparer = new ByteComparer();
        root = new ByteTreeNode();
        // A fresh root starts as a leaf, so pairs can be added at once.
        root.Flatten();
    }

    protected IdTreeNode(PageTreeNode node)
    {
        comparer = new ByteComparer();
        root = ByteTreeNode.Wrap(node);
    }

    override internal TreeNode<byte[]> Root
    {
        get
        {
            return root;
        }
    }

    public TreeNode<byte[]> GetRoot()
    {
        return Root;
    }

    public Tree.Core.TreeNode Find(byte[] key)
    {
        return Lookup(key);
    }

    public void Add(byte[] key, Tree.Core.TreeNode value)
    {
        Insert(key, value);
    }

    public List<byte[]> GetKeys()
    {
        return Keys;
    }

    protected override IComparer<byte[]> KeyComparer
    {
        get
        {
            return comparer;
        }
    }

    override internal TreeNode<byte[]> CreateNode()
    {
        return new ByteTreeNode();
    }

    /// <summary>
    /// Compares unsigned bytes in order; a key that is a prefix of another sorts first.
    /// </summary>
    private class ByteComparer : IComparer<byte[]>
    {
        public int Compare(byte[] x, byte[] y)
        {
            int length = System.Math.Min(x.Length, y.Length);
            for (int i = 0; i < length; i++)
            {
                if (x[i] != y[i])
                    return x[i] < y[i] ? -1 : 1;
            }
            return x.Length.CompareTo(y.Length);
        }
    }
}
