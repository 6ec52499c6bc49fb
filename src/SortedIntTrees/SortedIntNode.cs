using System.Collections.Generic;
using IntTrees;
using NodeTree;
using PageTreeRoots;
using RangeIndexing;

namespace SortedIntTrees;

/// <summary>
/// A tree of entries keyed by <see cref="int"/> values
/// </summary>
internal class SortedIntNode : RangeTree<int>
{
    /// <summary>
    /// Mirrors SortedIntNode around an int node; the root is either fresh or the wrapped existing
    /// root.
    /// </summary>
    readonly IntTreeNode root;

    readonly IntComparer comparer;

    internal static SortedIntNode Wrap(PageTreeRoot property)
    {
        if (property.GetTag() == null)
        {
            property.SetTag(new SortedIntNode(property));
        }
        return (SortedIntNode)property.GetTag();
    }

    public SortedIntNode()
        : base()
    {
        comparer = new IntComparer();
        root = new IntTreeNode();
        // A fresh root starts as a leaf with an empty number list, so pairs can be added at once.
        root.Flatten();
    }

    /// <summary>
    /// Gets the largest key, or null when the tree holds no keys
    /// </summary>
    public System.Int32? Max
    {
        get
        {
            // Sorts a copy of the keys and takes the last one; the count is read from a second
            // Keys call, so an empty tree gives null.
            var lstKey = Keys;
            lstKey.Sort();
            return Keys.Count <= 0 ? (System.Int32?)null : lstKey[lstKey.Count - 1];
        }
    }

    protected SortedIntNode(
        PageTreeRoot property)
    {
        comparer = new IntComparer();
        root = IntTreeNode.Wrap(property);
    }

    override internal TreeNode<int> Root
    {
        get
        {
            return root;
        }
    }

    /// <summary>
    /// Get the comparer that orders the keys
    /// </summary>
    protected override IComparer<int> KeyComparer
    {
        get
        {
            return comparer;
        }
    }

    override internal TreeNode<int> CreateNode()
    {
        return new IntTreeNode();
    }

    /// <summary>
    /// Drops the change subscriptions on the tree before its document is written. This tree keeps
    /// no subscriptions, so nothing is left to drop.
    /// </summary>
    public void ClearEvents()
    {
    }

    private class IntComparer : IComparer<int>
    {
        #region IComparer<int> Members

        /// <summary>
        /// Plain ascending order; written with comparisons rather than subtraction, so extreme
        /// values cannot overflow.
        /// </summary>
        public int Compare(int x, int y)
        {
            if (x < y) return -1;
            if (x == y) return 0;
            return 1;
        }
        #endregion
    }
}
