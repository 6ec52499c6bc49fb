/*
 * Keeps TKey-to-TreeNode pairs in a tree whose leaves hold up to 32 pairs sorted by key, and whose
 * inner nodes hold kids that each carry an inclusive key range in Key (lowest) and Value
 * (highest). Lookup, Insert, update and Remove all start at Root and descend into the kid whose
 * range covers the key, which relies on those ranges being sorted and not overlapping. Insert
 * widens a kid's range when the key falls outside every kid, and splits a full leaf into two. When
 * the kids cannot be ordered it falls back to Rebalance, which collects every pair, sorts them and
 * rebuilds the tree under Root through Build. A node whose Count is -1 is a leaf, and its pair
 * count is Capacity.
 */
using System;
using System.Collections.Generic;
using NodeTree;
using Tree.Core;

namespace RangeIndexing
{
    /// <summary>
    /// Subclasses supply the root node, the key ordering used by every comparison, and CreateNode,
    /// which Build and leaf splits call for each new node.
    /// </summary>
    internal abstract class RangeTree<TKey>
    {
        internal abstract TreeNode<TKey> Root { get; }
        protected abstract IComparer<TKey> KeyComparer { get; }
        internal abstract TreeNode<TKey> CreateNode();

        /// <summary>
        /// Reading returns null for a missing key. Assigning either replaces the value of an
        /// existing key or adds a new pair.
        /// </summary>
        public TreeNode this[TKey key]
        {
            get { return Lookup(key); }
            set { Insert(key, value); }
        }

        /// <summary>
        /// True only when Lookup returns a non-null value, so a pair stored with a null value
        /// counts as absent here.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            return this[key] != null;
        }

        public TreeNode Lookup(TKey key)
        {
            return Find(Root, key);
        }

        /// <summary>
        /// The check keeps keys unique, because InsertInto never looks for an equal key already in
        /// a leaf.
        /// </summary>
        public void Insert(TKey key, TreeNode value)
        {
            if (ContainsKey(key))
            {
                Update(key, value);
                return;
            }

            AddNew(key, value);
        }

        /// <summary>
        /// The ranges of the nodes above are left as they were, so after removals they can stay
        /// wider than the keys they still hold.
        /// </summary>
        public bool Remove(TKey key)
        {
            return RemoveFrom(Root, key);
        }

        /// <summary>
        /// Root keeps its identity while all its pairs and kids are dropped and a new, evenly
        /// filled tree is built under it. The sort is needed because Build slices the list by
        /// position and takes each kid's range from its first and last entries.
        /// </summary>
        public void Rebalance()
        {
            List<KeyValuePair<TKey, TreeNode>> pairs = new List<KeyValuePair<TKey, TreeNode>>();
            RangeTree<TKey>.CollectPairs(Root, pairs);
            pairs.Sort(new EntryComparer(KeyComparer));
            RangeTree<TKey>.ClearLeaves(Root);
            Root.ClearPairs();
            Root.DeleteKids();
            Build(Root, pairs);
        }

        /// <summary>
        /// Empties every leaf below node, recursing through inner nodes, while the nodes themselves
        /// stay attached.
        /// </summary>
        private static void ClearLeaves(TreeNode<TKey> node)
        {
            if (node.Count != -1)
            {
                for (int i = 0; i < node.Count; i++)
                {
                    TreeNode<TKey> kid = node.GetKidAt(i);
                    RangeTree<TKey>.ClearLeaves(kid);
                }

                return;
            }

            while (node.Capacity > 0)
            {
                node.RemovePairAt(0);
            }
        }

        private void Build(TreeNode<TKey> node, List<KeyValuePair<TKey, TreeNode>> pairs)
        {
            // Root's own range is left alone. Every other node takes the first and last key of its
            // slice as its range, which needs the slice to be sorted and non-empty.
            if (node != Root)
            {
                node.Key = pairs[0].Key;
                node.Value = pairs[pairs.Count - 1].Key;
            }

            // Up to 32 pairs fit in a single leaf.
            if (pairs.Count <= 32)
            {
                node.Flatten();
                foreach (KeyValuePair<TKey, TreeNode> pair in pairs)
                    node.AddPair(pair);
                return;
            }

            node.Reset();
            // Aims for about 32 pairs per kid, with at most 32 kids. For example, 100 pairs give
            // 100/32+1 = 4 groups of ceil(100/4) = 25. With 2000 pairs, 63 groups are capped to 32
            // of ceil(62.5) = 63, so each kid is over 32 and is split again by its own Build call.
            int groupCount = pairs.Count / 32 + 1;
            if (groupCount > 32)
                groupCount = 32;
            int groupSize = (int)Math.Ceiling((double)pairs.Count / groupCount);
            int offset = 0;

            for (int group = 0; group < groupCount; group++)
            {
                int length = Math.Min(groupSize, pairs.Count - offset);
                // Stops if the rounded-up group size has already used every pair.
                if (length <= 0)
                    break;
                List<KeyValuePair<TKey, TreeNode>> range = pairs.GetRange(offset, length);
                TreeNode<TKey> child = CreateNode();
                Build(child, range);
                node.AddKid(child);
                // Offset steps by the full group size, and Math.Min above trims the last group to
                // whatever pairs remain.
                offset += groupSize;
            }
        }

        /// <summary>
        /// Keys come back in leaf order, left to right, which is sorted order only while the kids
        /// stay in range order.
        /// </summary>
        public List<TKey> Keys
        {
            get
            {
                List<KeyValuePair<TKey, TreeNode>> pairs = new List<KeyValuePair<TKey, TreeNode>>();
                RangeTree<TKey>.CollectPairs(Root, pairs);
                List<TKey> keys = new List<TKey>();

                foreach (KeyValuePair<TKey, TreeNode> pair in pairs)
                    keys.Add(pair.Key);

                return keys;
            }
        }

        /// <summary>
        /// Depth-first walk that appends each leaf's pairs in position order, visiting kids in
        /// their current order.
        /// </summary>
        private static void CollectPairs(TreeNode<TKey> node, ICollection<KeyValuePair<TKey, TreeNode>> pairs)
        {
            if (node.Count != -1)
            {
                for (int i = 0; i < node.Count; i++)
                    RangeTree<TKey>.CollectPairs(node.GetKidAt(i), pairs);

                return;
            }

            for (int i = 0; i < node.Capacity; i++)
                pairs.Add(node.GetPairAt(i));
        }

        private void AddNew(TKey key, TreeNode value)
        {
            InsertInto(Root, key, value);
        }

        private void Update(TKey key, TreeNode value)
        {
            UpdateIn(Root, key, value);
        }

        private void InsertInto(TreeNode<TKey> node, TKey key, TreeNode value)
        {
            if (node.Count != -1)
            {
                // An inner node with no kids has no range to descend into, so the whole tree is
                // rebuilt and the insert restarts from Root.
                if (node.Count == 0)
                {
                    Rebalance();
                    AddNew(key, value);
                    return;
                }

                // First choice is a kid whose inclusive range already covers the key.
                for (int c = 0; c < node.Count; c++)
                {
                    TreeNode<TKey> kid = node.GetKidAt(c);
                    bool aboveLower = KeyComparer.Compare(key, kid.Key) == 0 ||
                    KeyComparer.Compare(key, kid.Key) > 0;

                    if (aboveLower &&
                        (KeyComparer.Compare(key, kid.Value) == 0 ||
                        KeyComparer.Compare(key, kid.Value) < 0))
                    {
                        InsertInto(kid, key, value);
                        return;
                    }
                }

                // No kid covers the key, so the kids are sorted by lower bound to find where the
                // key falls between them.
                List<TreeNode<TKey>> patches = new List<TreeNode<TKey>>();
                int count = node.Count;

                for (int i = 0; i < count; i++)
                    patches.Add(node.GetKidAt(i));

                try
                {
                    // NodeComparer throws OverlapException when ranges intersect, and List.Sort
                    // wraps that in an InvalidOperationException. The filter catches only this
                    // case and rebuilds the tree so the ranges are disjoint before retrying.
                    patches.Sort(new NodeComparer(KeyComparer));
                }
                catch (InvalidOperationException e) when (e.InnerException is OverlapException)
                {
                    Rebalance();
                    AddNew(key, value);
                    return;
                }

                // Kids are re-attached in sorted order so that Find's binary search over ranges
                // stays valid.
                while (node.Count > 0)
                    node.RemoveKidAt(0);

                for (int i = 0; i < count; i++)
                    node.AddKid(patches[i]);

                // When the key is below every range, the first kid's lower bound is pulled down to
                // the key.
                if (KeyComparer.Compare(key, patches[0].Key) < 0)
                {
                    ExtendRange(patches[0], key);
                    InsertInto(patches[0], key, value);
                    return;
                }

                // When the key is above every range, the last kid's upper bound is raised to the
                // key.
                if (KeyComparer.Compare(key, patches[patches.Count - 1].Value) > 0)
                {
                    ExtendRange(patches[patches.Count - 1], key);
                    InsertInto(patches[patches.Count - 1], key, value);
                    return;
                }

                TreeNode<TKey> kidInRange = null;

                // The key now lies in a gap, so the loop finds the first kid starting above the
                // key and the kid before it. The key goes to the smaller of the two, measured by
                // kid count for inner nodes and pair count for leaves, and a tie goes to the later
                // kid. For example, key 15 between a 5-pair leaf ranging 1 to 10 and an 8-pair
                // leaf ranging 20 to 30 goes left, and that leaf's range becomes 1 to 15.
                foreach (TreeNode<TKey> patch in patches)
                {
                    bool belowPatch = KeyComparer.Compare(key, patch.Key) < 0;

                    if (belowPatch && kidInRange != null)
                    {
                        int previousSize = kidInRange.Count != -1 ? kidInRange.Count : kidInRange.Capacity;
                        int patchSize = patch.Count != -1 ? patch.Count : patch.Capacity;

                        if (previousSize < patchSize)
                        {
                            ExtendRange(kidInRange, key);
                            InsertInto(kidInRange, key, value);
                            return;
                        }

                        ExtendRange(patch, key);
                        InsertInto(patch, key, value);
                        return;
                    }

                    kidInRange = patch;
                }

                // Reached only if the loop finds no kid that starts above the key after an earlier
                // one.
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383145665));
            }
            else
            {
                // A leaf already holding 32 pairs becomes an inner node with two leaf kids. The 33
                // pairs, new one included, are sorted and split at mid = 33/2 = 16, so the left
                // kid gets 16 and the right kid 17. Each kid's range is set from its own first and
                // last key.
                if (node.Capacity + 1 > 32)
                {
                    int mid = (node.Capacity + 1) / 2;
                    List<KeyValuePair<TKey, TreeNode>> kids = new List<KeyValuePair<TKey, TreeNode>>();
                    int count = node.Capacity;

                    for (int i = 0; i < count; i++)
                        kids.Add(node.GetPairAt(i));

                    while (node.Capacity > 0)
                        node.RemovePairAt(0);

                    kids.Add(new KeyValuePair<TKey, TreeNode>(key, value));
                    kids.Sort(new EntryComparer(KeyComparer));
                    List<KeyValuePair<TKey, TreeNode>> leftKids = kids.GetRange(0, mid);
                    List<KeyValuePair<TKey, TreeNode>> rightKids = kids.GetRange(mid, kids.Count - mid);
                    node.ClearPairs();
                    TreeNode<TKey> leftBranch = CreateNode();
                    TreeNode<TKey> rightBranch = CreateNode();
                    leftBranch.Flatten();
                    rightBranch.Flatten();
                    RangeTree<TKey>.AddPairs(leftBranch, leftKids);
                    RangeTree<TKey>.AddPairs(rightBranch, rightKids);
                    leftBranch.Key = leftKids[0].Key;
                    leftBranch.Value = leftKids[leftKids.Count - 1].Key;
                    rightBranch.Key = rightKids[0].Key;
                    rightBranch.Value = rightKids[rightKids.Count - 1].Key;
                    // The node's own Key and Value are left unchanged; only its contents switch
                    // from pairs to the two kids.
                    node.Reset();
                    node.AddKid(leftBranch);
                    node.AddKid(rightBranch);
                    return;
                }

                // The pair goes before the first larger key, keeping the leaf sorted for Find's
                // binary search; if no key is larger, it is appended.
                for (int i = 0; i < node.Capacity; i++)
                {
                    if (KeyComparer.Compare(key, node.GetPairAt(i).Key) < 0)
                    {
                        node.InsertPairAt(i, new KeyValuePair<TKey, TreeNode>(key, value));
                        return;
                    }
                }

                node.AddPair(new KeyValuePair<TKey, TreeNode>(key, value));
            }
        }

        private static void AddPairs(TreeNode<TKey> node, IEnumerable<KeyValuePair<TKey, TreeNode>> pairs)
        {
            foreach (KeyValuePair<TKey, TreeNode> kid in pairs)
                node.AddPair(kid);
        }

        /// <summary>
        /// Only widens the range, so a key already inside it changes nothing.
        /// </summary>
        private void ExtendRange(TreeNode<TKey> node, TKey key)
        {
            int isLowerThanLowerLimit = KeyComparer.Compare(key, node.Key);
            int isHigherThanUpperLimit = KeyComparer.Compare(key, node.Value);

            if (isLowerThanLowerLimit < 0)
                node.Key = key;

            if (isHigherThanUpperLimit > 0)
                node.Value = key;
        }

        /// <summary>
        /// Follows the same first-covering-kid path as InsertInto, then replaces the matching pair
        /// by linear scan. It throws when no kid covers the key or the leaf lacks it, and Insert
        /// avoids this by calling it only after ContainsKey succeeds.
        /// </summary>
        private void UpdateIn(TreeNode<TKey> node, TKey key, TreeNode value)
        {
            if (node.Count != -1)
            {
                for (int c = 0; c < node.Count; c++)
                {
                    TreeNode<TKey> kid = node.GetKidAt(c);
                    bool aboveLower = KeyComparer.Compare(key, kid.Key) == 0 ||
                    KeyComparer.Compare(key, kid.Key) > 0;

                    if (aboveLower &&
                        (KeyComparer.Compare(key, kid.Value) == 0 ||
                        KeyComparer.Compare(key, kid.Value) < 0))
                    {
                        UpdateIn(kid, key, value);
                        return;
                    }
                }
            }
            else
            {
                for (int i = 0; i < node.Capacity; i++)
                {
                    KeyValuePair<TKey, TreeNode> kid = node.GetPairAt(i);

                    if (KeyComparer.Compare(kid.Key, key) == 0)
                    {
                        node.SetPairAt(i, new KeyValuePair<TKey, TreeNode>(key, value));
                        return;
                    }
                }
            }

            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596783080));
        }

        /// <summary>
        /// Binary search over kids by range, which assumes the kids are sorted and do not overlap.
        /// Null comes back for a key in a gap, outside all ranges, or missing from the leaf it
        /// leads to. Leaves are searched the same way over their sorted pairs.
        /// </summary>
        private TreeNode Find(TreeNode<TKey> node, TKey key)
        {
            if (node.Count != -1)
            {
                int left = 0;
                int right = node.Count - 1;

                while (right >= left)
                {
                    int middle = left + (right - left) / 2;
                    TreeNode<TKey> pivot = node.GetKidAt(middle);

                    if (KeyComparer.Compare(key, pivot.Key) == 0 || KeyComparer.Compare(key, pivot.Key) > 0)
                    {
                        if (KeyComparer.Compare(key, pivot.Value) == 0 || KeyComparer.Compare(key, pivot.Value) < 0)
                            return Find(pivot, key);
                        else
                        {
                            if (right == left)
                                break;

                            left = middle + 1;
                        }
                    }
                    else
                    {
                        if (right == left)
                            break;

                        right = middle - 1;
                    }
                }
            }
            else
            {
                int left = 0;
                int right = node.Capacity - 1;

                while (right >= left)
                {
                    int middle = left + (right - left) / 2;
                    var pivot = node.GetPairAt(middle);
                    int comparison = KeyComparer.Compare(key, pivot.Key);

                    if (comparison == 0)
                        return pivot.Value;

                    if (right == left)
                        break;

                    if (comparison < 0)
                        right = middle - 1;
                    else
                        left = middle + 1;
                }
            }

            return null;
        }

        /// <summary>
        /// Descends into the first kid covering the key. Returns false if no kid covers it or the
        /// leaf holds no equal key.
        /// </summary>
        private bool RemoveFrom(TreeNode<TKey> node, TKey key)
        {
            if (node.Count != -1)
            {
                for (int i = 0; i < node.Count; i++)
                {
                    TreeNode<TKey> kid = node.GetKidAt(i);
                    bool aboveLower = KeyComparer.Compare(key, kid.Key) == 0 ||
                    KeyComparer.Compare(key, kid.Key) > 0;

                    if (aboveLower &&
                        (KeyComparer.Compare(key, kid.Value) == 0 ||
                        KeyComparer.Compare(key, kid.Value) < 0))
                        return RemoveFrom(kid, key);
                }
            }
            else
            {
                for (int i = 0; i < node.Capacity; i++)
                {
                    var kid = node.GetPairAt(i);

                    if (KeyComparer.Compare(kid.Key, key) == 0)
                    {
                        node.RemovePairAt(i);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Thrown only by NodeComparer, to abort a sort when ranges overlap.
        /// </summary>
        private class OverlapException : Exception { }

        /// <summary>
        /// Orders nodes by lower bound, but throws instead when either end of x lies inside y's
        /// inclusive range. The same reference compares as equal without any check.
        /// </summary>
        private class NodeComparer : IComparer<TreeNode<TKey>>
        {
            private readonly IComparer<TKey> comparer;
            public NodeComparer(IComparer<TKey> keyComparer) { comparer = keyComparer; }

            public int Compare(TreeNode<TKey> x, TreeNode<TKey> y)
            {
                if (x == y)
                    return 0;

                if (IsWithin(x.Key, y.Key, y.Value))
                    throw new OverlapException();

                if (IsWithin(x.Value, y.Key, y.Value))
                    throw new OverlapException();

                return comparer.Compare(x.Key, y.Key);
            }

            private bool IsWithin(TKey key, TKey min, TKey max)
            {
                bool isLargerThanMinOrValid = comparer.Compare(key, min) == 0 || comparer.Compare(key, min) > 0;
                bool isSmallerThanMaxOrValid = comparer.Compare(key, max) == 0 || comparer.Compare(key, max) < 0;
                return isLargerThanMinOrValid && isSmallerThanMaxOrValid;
            }
        }

        /// <summary>
        /// Custom Comparer for Key in index
        /// </summary>
        private class EntryComparer : IComparer<KeyValuePair<TKey, TreeNode>>
        {
            private readonly IComparer<TKey> comparer;
            public EntryComparer(IComparer<TKey> keyComparer) { comparer = keyComparer; }
            /// <summary>
            /// Values are ignored, so pairs are ordered by key alone.
            /// </summary>
            public int Compare(KeyValuePair<TKey, TreeNode> x, KeyValuePair<TKey, TreeNode> y) { return comparer.Compare(x.Key, y.Key); }
        }
    }
}
