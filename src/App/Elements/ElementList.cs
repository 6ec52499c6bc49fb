/*
 * Wraps a private List of ShapeBase and forwards list operations straight to it, so order,
 * duplicates, null entries and out-of-range exceptions follow List<T> rules. Two copy methods
 * build new, independent lists from the current items.
 */
using System;
using System.Collections.Generic;
using Elements2;

namespace App.Elements
{
    internal class ElementList : IEnumerable<ShapeBase>
    {
        private readonly List<ShapeBase> items;

        public IEnumerator<ShapeBase> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void Add(ShapeBase item)
        {
            items.Add(item);
        }

        public void AddRange(IEnumerable<ShapeBase> collection)
        {
            items.AddRange(collection);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(ShapeBase item)
        {
            return items.Contains(item);
        }

        public void CopyTo(ShapeBase[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public bool Remove(ShapeBase item)
        {
            return items.Remove(item);
        }

        public int Count => items.Count;

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both walk the same list.
        /// </summary>
        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(ShapeBase item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, ShapeBase item)
        {
            items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public void RemoveRange(int index, int count)
        {
            items.RemoveRange(index, count);
        }

        public ShapeBase this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>
        /// The new list holds the same item references in the same order. Adding or removing on
        /// either list leaves the other unchanged, but changes made to an item show through both.
        /// </summary>
        public ElementList Clone()
        {
            ElementList copy = new ElementList();
            foreach (ShapeBase item in items)
                copy.Add(item);
            return copy;
        }

        /// <summary>
        /// Each entry becomes whatever item.GetFirstChild returns, cast through object at run time.
        /// A non-null result that is not a ShapeBase throws InvalidCastException.
        /// </summary>
        public ElementList DeepClone()
        {
            ElementList copy = new ElementList();
            foreach (ShapeBase item in items)
                copy.Add((ShapeBase)(object)item.GetFirstChild());
            return copy;
        }

        public ElementList()
        {
            items = new List<ShapeBase>();
        }
    }
}
