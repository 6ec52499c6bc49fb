/*
 * Flattens a list of structure kids and all their descendants into one pre-order snapshot, then
 * walks it by index. Reset builds the snapshot by visiting each element before the kids of any
 * grouping element. GetEnumerator returns this same object, so every foreach over it shares one
 * cursor and one snapshot.
 */
using System;
using System.Collections.Generic;
using StructureKidCollections;
using Tagging;
using StructureKids;

namespace DepthFirstEnumeration
{
    internal sealed class DepthFirstEnumerator : IEnumerator<StructureKid>, IEnumerable<StructureKid>
    {
        public DepthFirstEnumerator(List<StructureKid> elements)
        {
            this.elements = elements;
            this.index = -1;
            Reset();
        }

        /// <summary>
        /// Moves the cursor one step; it returns false once the index passes the last snapshot
        /// entry.
        /// </summary>
        public bool MoveNext()
        {
            return ++index < list.Count;
        }

        public StructureKid Current
        {
            get
            {
                // Before the first MoveNext, or after the end, this returns null instead of
                // throwing.
                if (index < 0 || index >= list.Count)
                    return null;

                return list[index];
            }
        }

        /// <summary>
        /// Rebuilds the snapshot from the stored elements, so kids added or removed since
        /// construction show up only after another Reset.
        /// </summary>
        public void Reset()
        {
            index = -1;
            list = new List<StructureKid>();
            foreach (StructureKid item in elements)
            {
                Process(item);
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public void Dispose()
        {
        }

        private void Process(StructureKid entry)
        {
            this.list.Add(entry);
            // Grouping kids are TaggedElements, so their Kids are walked recursively right after
            // the kid itself, which gives pre-order.
            if (entry.IsGrouping())
            {
                TaggedElement se = (TaggedElement)entry;
                Collect(se.Kids);
            }
        }

        private void Collect(IKidCollection children)
        {
            foreach (StructureKid item in children)
            {
                Process(item);
            }
        }
        public IEnumerator<StructureKid> GetEnumerator()
        {
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private readonly List<StructureKid> elements;
        private int index;
        private List<StructureKid> list;
    }
}
