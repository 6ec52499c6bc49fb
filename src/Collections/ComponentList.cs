/*
 * Wraps a List of content components behind list-like members that forward straight to it, and
 * adds two copy methods: CloneDeep clones each component, while CloneShallow copies only the
 * references so both lists share the same components.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Collections {
    /// <summary>This class implements a collection of content components.</summary>
    internal class ComponentList : IEnumerable<ContentComponent> {
        /// <summary>
        /// Created once in the constructor and never replaced, so every member can use it without a
        /// null check.
        /// </summary>
        private readonly List<ContentComponent> innerList;

        /// <summary>
        /// Comes from List, so adding or removing items while enumerating throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<ContentComponent> GetEnumerator() {
            return innerList.GetEnumerator();
        }

        public void Add(ContentComponent item) {
            innerList.Add(item);
        }

        public void Clear() {
            innerList.Clear();
        }

        public bool Contains(ContentComponent item) {
            return innerList.Contains(item);
        }

        public void CopyTo(ContentComponent[] array, int arrayIndex) {
            innerList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes only the first item equal by the components' own equality, returning false if
        /// none matches.
        /// </summary>
        public bool Remove(ContentComponent item) {
            return innerList.Remove(item);
        }

        public int Count {
            get {
                return innerList.Count;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public int IndexOf(ContentComponent item) {
            return innerList.IndexOf(item);
        }

        public void Insert(int index, ContentComponent item) {
            innerList.Insert(index, item);
        }

        public void RemoveAt(int index) {
            innerList.RemoveAt(index);
        }

        /// <summary>
        /// Indexes outside 0 to Count-1 throw ArgumentOutOfRangeException from the underlying list.
        /// </summary>
        public ContentComponent this[int index] {
            get {
                return innerList[index];
            }
            set {
                innerList[index] = value;
            }
        }

        /// <summary>Creates a copy of the list with each component cloned.</summary>
        /// <returns>
        /// 
        /// <see cref="ComponentList"/>
        /// Copy of the current list.
        /// </returns>
        public ComponentList CloneDeep() {
            ComponentList list = new ComponentList();
            // Order is kept: the clone of item i lands at index i of the new list.
            foreach (ContentComponent component in innerList) {
                list.Add(component.Clone());
            }
            return list;
        }

        /// <summary>Creates a copy of the list that shares its components.</summary>
        /// <returns>
        /// 
        /// <see cref="ComponentList"/>
        /// Copy of the current list.
        /// </returns>
        public ComponentList CloneShallow() {
            ComponentList list = new ComponentList();
            // Later changes to a shared component show in both lists, but adding or removing items
            // affects only one list.
            foreach (ContentComponent component in innerList) {
                list.Add(component);
            }
            return list;
        }

        public ComponentList() {
            innerList = new List<ContentComponent>();
        }
    }
}
