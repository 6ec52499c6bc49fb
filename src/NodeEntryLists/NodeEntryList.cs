/*
 * Wraps a List of node entries and passes through ordering, index and membership operations. It
 * adds two copy forms: one makes a new list of the same entries, the other clones each entry.
 */
using System.Collections;
using System.Collections.Generic;
using NodeEntries;

namespace NodeEntryLists
{
    internal class NodeEntryList : IEnumerable<NodeEntry>, IEnumerable
    {
        private readonly List<NodeEntry> entries;

        public IEnumerator<NodeEntry> GetEnumerator()
        {
            // Returns the list's enumerator as the interface, so changing the list during a
            // foreach throws, as it does with List.
            return (IEnumerator<NodeEntry>)entries.GetEnumerator();
        }

        public void Add(NodeEntry entry)
        {
            entries.Add(entry);
        }

        public void Clear()
        {
            entries.Clear();
        }

        public bool Contains(NodeEntry entry)
        {
            // NodeEntry does not override Equals, so Contains, IndexOf and Remove match by
            // reference: an equal-looking clone is not found.
            return entries.Contains(entry);
        }

        public void CopyTo(NodeEntry[] array, int arrayIndex)
        {
            entries.CopyTo(array, arrayIndex);
        }

        public bool Remove(NodeEntry entry)
        {
            // Returns false and leaves the list unchanged when the entry is absent; when it
            // appears more than once, only the first occurrence is removed.
            return entries.Remove(entry);
        }

        public int Count
        {
            get
            {
                return entries.Count;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(NodeEntry entry)
        {
            return entries.IndexOf(entry);
        }

        /// <summary>
        /// Index rules follow List: inserting at Count appends, and any index outside 0 to Count
        /// throws.
        /// </summary>
        public void Insert(int index, NodeEntry entry)
        {
            entries.Insert(index, entry);
        }

        public void RemoveAt(int index)
        {
            entries.RemoveAt(index);
        }

        public NodeEntry this[int index]
        {
            get
            {
                return entries[index];
            }
            set
            {
                entries[index] = value;
            }
        }

        public NodeEntryList CloneDeep()
        {
            // Each entry is cloned, which deep-copies its element list while sharing its tag, so
            // editing the copies' elements leaves the originals untouched.
            NodeEntryList list = new NodeEntryList();
            foreach (NodeEntry entry in entries)
            {
                list.Add(entry.Clone());
            }

            return list;
        }

        public NodeEntryList CloneShallow()
        {
            // The new list holds the very same entry objects, so SetTag or SetBinding on one is
            // visible through both lists.
            NodeEntryList list = new NodeEntryList();
            foreach (NodeEntry entry in entries)
            {
                list.Add(entry);
            }

            return list;
        }

        public NodeEntryList()
        {
            entries = new List<NodeEntry>();
        }
    }
}
