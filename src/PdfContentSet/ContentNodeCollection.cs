/*
 * Keeps an unordered set of content-node wrappers that share one owner and offers set algebra,
 * text extraction and tree edits over them. Each wrapper is stored twice: in a list that gives
 * iteration order and in a dictionary keyed by its content node, which serves membership tests and
 * the set operations. Every set operation builds a fresh collection through CombineInto, and
 * inline items found in both inputs have their text runs combined rather than copied. A cached
 * structure list and a sorted flag are reset whenever the members change. Operations that emit
 * content first sort the list into document order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using FilterCollections;
using Model;
using ObjectWrappers;
using PdfTextLayout;
using ParentTrees;
using ContentNodeLists;
using TextRuns;

namespace PdfContentSet
{
    class ContentNodeCollection : IEnumerable<ObjectWrapper>, IEnumerable, IDisposable
    {
        /// <summary>
        /// Iteration order; this is document order only after SortItems has run since the last
        /// AddItem.
        /// </summary>
        private readonly List<ObjectWrapper> items;
        /// <summary>
        /// Mirror of items keyed by content node; at most one wrapper per node, so lookups and the
        /// set operations match items by node, not by wrapper identity.
        /// </summary>
        private readonly Dictionary<ContentNode, ObjectWrapper> itemsByNode;
        /// <summary>
        /// Cache for BuildStructureTree; AddItem and RemoveItem set it to null so the next call
        /// rebuilds it.
        /// </summary>
        private FilterList structureTree;
        private bool isSorted;
        private readonly ConstraintHost owner;

        public ContentNodeCollection(ConstraintHost owner)
        {
            items = new List<ObjectWrapper>();
            itemsByNode = new Dictionary<ContentNode, ObjectWrapper>();
            this.owner = owner;
        }

        /// <summary>
        /// Rejects a wrapper whose document context is not this collection's owner. A second
        /// wrapper for a node already present makes the dictionary Add throw. The wrapper's Parent
        /// is pointed at this collection, so adding it to a result collection repoints it there.
        /// </summary>
        public void AddItem(ObjectWrapper item)
        {
            if (item.GetDocumentContext() != GetOwner())
            {
                throw new Exception("An STNode, its parent and its subtree must often belong to the same StructTree.");
            }
            items.Add(item);
            itemsByNode.Add(item.GetContentNode(), item);
            structureTree = null;
            isSorted = false;
            item.Parent = this;
        }

        /// <summary>
        /// Leaves isSorted unchanged, because removing an element from a sorted list keeps the rest
        /// in order.
        /// </summary>
        internal void RemoveItem(ObjectWrapper item)
        {
            items.Remove(item);
            itemsByNode.Remove(item.GetContentNode());
            structureTree = null;
            item.Parent = null;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool ContainsId(ContentNode node)
        {
            return itemsByNode.ContainsKey(node);
        }

        /// <summary>
        /// Throws KeyNotFoundException when the node is absent; check with ContainsId first.
        /// </summary>
        public ObjectWrapper GetById(ContentNode node)
        {
            return itemsByNode[node];
        }

        public ObjectWrapper FirstItem()
        {
            return items.Count > 0 ? items[0] : null;
        }

        public ObjectWrapper LastItem()
        {
            return items.Count > 0 ? items[items.Count - 1] : null;
        }

        public ConstraintHost GetOwner()
        {
            return owner;
        }

        /// <summary>
        /// Sorts first, so the text is concatenated in document order rather than insertion order.
        /// </summary>
        public string GetText()
        {
            StringBuilder text = new StringBuilder();
            SortItems();
            foreach (ObjectWrapper item in items)
            {
                text.Append(item.UnicodeText);
            }
            return text.ToString();
        }

        public ContentNodeCollection Merge(ContentNodeCollection other)
        {
            ContentNodeCollection result = new ContentNodeCollection(GetOwner());
            // Union in two passes. With this {n1,n2} and other {n2,n3}, the first pass adds n1 and
            // n2 (n2's runs are joined if it is inline). The second pass skips n2, which is
            // already in result, and adds n3.
            CombineInto(this, other, result, IncludeAlways, SelectUnion);
            CombineInto(other, this, result, IncludeAlways, SelectUnion);
            return result;
        }

        public ContentNodeCollection MergeWithItem(ObjectWrapper item)
        {
            ContentNodeCollection single = new ContentNodeCollection(GetOwner());
            single.AddItem(item);
            return Merge(single);
        }

        public ContentNodeCollection Intersect(ContentNodeCollection other)
        {
            ContentNodeCollection result = new ContentNodeCollection(GetOwner());
            // One pass is enough, because only items that other also holds can pass the predicate.
            CombineInto(this, other, result, IncludeIfOtherContains, SelectIntersection);
            return result;
        }

        public ContentNodeCollection IntersectWithItem(ObjectWrapper item)
        {
            ContentNodeCollection single = new ContentNodeCollection(GetOwner());
            single.AddItem(item);
            return Intersect(single);
        }

        public ContentNodeCollection SymmetricDifference(ContentNodeCollection other)
        {
            ContentNodeCollection result = new ContentNodeCollection(GetOwner());
            // With {n1,n2} and {n2,n3}, n1 and n3 are kept. A shared non-inline n2 is dropped. A
            // shared inline n2 is kept only if the symmetric difference of its two runs is not
            // null.
            CombineInto(this, other, result, IncludeIfOtherMissing, SelectSymmetricDifference);
            CombineInto(other, this, result, IncludeIfOtherMissing, SelectSymmetricDifference);
            return result;
        }

        public ContentNodeCollection SymmetricDifferenceWithItem(ObjectWrapper item)
        {
            ContentNodeCollection single = new ContentNodeCollection(GetOwner());
            single.AddItem(item);
            return SymmetricDifference(single);
        }

        public ContentNodeCollection Difference(ContentNodeCollection other)
        {
            ContentNodeCollection result = new ContentNodeCollection(GetOwner());
            // Items missing from other are kept. A shared inline item keeps whatever is left of
            // its run after subtracting the other run.
            CombineInto(this, other, result, IncludeIfNotOtherContains, SelectDifference);
            return result;
        }

        public ContentNodeCollection DifferenceWithItem(ObjectWrapper item)
        {
            ContentNodeCollection single = new ContentNodeCollection(GetOwner());
            single.AddItem(item);
            return Difference(single);
        }

        public void SortItems()
        {
            if (isSorted)
            {
                return;
            }
            // Collections of more than 100 items first call CacheTotalNodeCountBefore on the
            // parent of the first item's node, ahead of the many document-order lookups the sort
            // makes.
            if (FirstItem() != null && items.Count > 100)
            {
                FirstItem().GetContentNode().GetParent().CacheTotalNodeCountBefore();
            }
            // A new comparer is built for each sort, so its cache of document-order values never
            // outlives this call.
            items.Sort(new DepthComparer());
            isSorted = true;
        }

        /// <summary>
        /// Merge combines a shared inline item by the union of the two runs.
        /// </summary>
        protected static TextRun SelectUnion(TextRun selection, TextRun other)
        {
            return selection.Union(other);
        }

        /// <summary>
        /// Likewise the symmetric difference of collections combines shared inline runs by their
        /// symmetric difference.
        /// </summary>
        protected static TextRun SelectSymmetricDifference(TextRun selection, TextRun other)
        {
            return selection.SymmetricDifference(other);
        }

        protected static TextRun SelectDifference(TextRun selection, TextRun other)
        {
            return selection.Difference(other);
        }

        private static TextRun SelectIntersection(TextRun selection, TextRun other)
        {
            return selection.Intersect(other);
        }

        protected static bool IncludeAlways(bool otherContains)
        {
            return true;
        }

        protected static bool IncludeIfOtherContains(bool otherContains)
        {
            return otherContains;
        }

        protected static bool IncludeIfOtherMissing(bool otherContains)
        {
            return !otherContains;
        }

        protected static bool IncludeIfNotOtherContains(bool otherContains)
        {
            return !otherContains;
        }

        /// <summary>
        /// Copies items of source into result. Nodes already in result are skipped, which keeps the
        /// second pass of Merge and SymmetricDifference from adding a shared node twice. For an
        /// inline item whose node is also in other, the combiner decides, and a null run adds
        /// nothing. Every other item is added only if the predicate, given whether other holds the
        /// node, returns true.
        /// </summary>
        protected static void CombineInto(ContentNodeCollection source, ContentNodeCollection other, ContentNodeCollection result, ContainsPredicate include, SelectionCombiner combine)
        {
            foreach (ObjectWrapper item in source.items)
            {
                if (!result.itemsByNode.ContainsKey(item.GetContentNode()))
                {
                    bool bool_contains = false;
                    if (other.itemsByNode.TryGetValue(item.GetContentNode(), out ObjectWrapper value))
                    {
                        bool_contains = true;
                    }

                    if (item.IsInline() && bool_contains)
                    {
                        TextRun sel_mask = item.AsRenderable();
                        TextRun other_mask = value.AsRenderable();
                        TextRun sel_or_other = combine(sel_mask, other_mask);
                        if (sel_or_other != null)
                        {
                            result.AddItem(sel_or_other);
                        }
                    }
                    else if (include(bool_contains))
                    {
                        result.AddItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates every item's resource state in the list's current order, which is not
        /// sorted here, and returns the same cached list until the members change.
        /// </summary>
        public FilterList BuildStructureTree()
        {
            if (structureTree != null)
            {
                return structureTree;
            }

            structureTree = new FilterList();
            foreach (ObjectWrapper item in this)
            {
                structureTree.AddRange(item.GetResourceState());
            }

            return structureTree;
        }

        /// <summary>
        /// Clones each wrapper into a new collection with the same owner. The clones keep insertion
        /// order and are not sorted.
        /// </summary>
        public ContentNodeCollection CloneAll()
        {
            ContentNodeCollection result = new ContentNodeCollection(GetOwner());
            foreach (ObjectWrapper item in this)
            {
                result.AddItem(item.CloneWrapper());
            }
            return result;
        }

        /// <summary>
        /// Sorts, then appends each item's Copy output, so the nodes appear in document order.
        /// </summary>
        public ContentNodeList ToResultList()
        {
            SortItems();

            ContentNodeList result = new ContentNodeList();
            foreach (ObjectWrapper item in this)
            {
                result.AddRange(item.Copy());
            }
            return result;
        }

        public ContentNodeList Partition()
        {
            return PartitionInto(out _, out _);
        }

        /// <summary>
        /// Sorts, then passes the same two lists to every item's ReplaceChildren, so both gather
        /// entries across all items in document order. The concatenated return values form the
        /// result.
        /// </summary>
        public ContentNodeList PartitionInto(out ContentNodeList first, out ContentNodeList second)
        {
            SortItems();

            ContentNodeList result = new ContentNodeList();
            ContentNodeList collected = new ContentNodeList();
            second = new ContentNodeList();
            foreach (ObjectWrapper item in this)
            {
                result.AddRange(item.ReplaceChildren(collected, second));
            }
            first = collected;
            return result;
        }

        /// <summary>
        /// Detaches every wrapper before clearing both indexes. An existing structure list is
        /// emptied in place, so a list returned earlier by BuildStructureTree becomes empty too.
        /// </summary>
        public void ResetItems()
        {
            foreach (ObjectWrapper item in this)
            {
                item.Detach();
            }
            items.Clear();
            structureTree?.Clear();
            itemsByNode.Clear();
            isSorted = false;
        }

        /// <summary>
        /// Detaches the items in document order and inserts the nodes they return into the
        /// container as one block at index. The wrappers stay in this collection.
        /// </summary>
        public void InsertAllAt(ContentContainer container, int index)
        {
            SortItems();

            ContentNodeList ins_struct_nodes = new ContentNodeList();
            foreach (ObjectWrapper item in this)
            {
                ins_struct_nodes.AddRange(item.Detach());
            }

            container.Insert(index, ins_struct_nodes);
        }

        public IEnumerator<ObjectWrapper> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (ObjectWrapper item in items)
            {
                item.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        private class DepthComparer : IComparer<ObjectWrapper>
        {
            private readonly Dictionary<ObjectWrapper, int> orderCache;

            /// <summary>
            /// Returns 0 only when both arguments are the same wrapper. Otherwise the wrapper with
            /// the larger GetDocumentOrder sorts later: orders 5 and 3 give 1, and orders 3 and 5
            /// give -1.
            /// </summary>
            public int Compare(ObjectWrapper a, ObjectWrapper b)
            {
                if (a == b)
                {
                    return 0;
                }

                int a_depth;
                // Each wrapper's document order is fetched at most once per sort and then read
                // from orderCache.
                if (!orderCache.TryGetValue(a, out a_depth))
                {
                    a_depth = a.GetContentNode().GetDocumentOrder();
                    orderCache.Add(a, a_depth);
                }
                int b_depth;
                if (!orderCache.TryGetValue(b, out b_depth))
                {
                    b_depth = b.GetContentNode().GetDocumentOrder();
                    orderCache.Add(b, b_depth);
                }

                if (a_depth > b_depth)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            public DepthComparer()
            {
                orderCache = new Dictionary<ObjectWrapper, int>();
            }
        }

        /// <summary>
        /// Receives whether the other collection holds the same content node and says whether to
        /// add the item.
        /// </summary>
        protected delegate bool ContainsPredicate(bool otherContains);
        /// <summary>
        /// Joins the runs of one inline item taken from both collections; a null return adds
        /// nothing to the result.
        /// </summary>
        protected delegate TextRun SelectionCombiner(TextRun selection, TextRun other);
    }
}
