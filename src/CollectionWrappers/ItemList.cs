using System;
using System.Collections;
using System.Collections.Generic;

namespace CollectionWrappers
{
    /// <summary>
    /// Represents a list of contours.
    /// </summary>
    internal class ItemList : IList<Fonts.Glyphs.GlyphPoint>
    {
        private readonly List<Fonts.Glyphs.GlyphPoint> items;
        private bool isReadOnly;

        /// <summary>
        /// Constructs a new contours list.
        /// </summary>
        public ItemList()
        {
            items = new List<Fonts.Glyphs.GlyphPoint>();
            IsReadOnly = false;
        }

        /// <summary>
        /// Returns the index of the specified contour.
        /// </summary>
        /// <param name="item">The contour to find the index of.</param>
        /// <returns>
        /// The index at which the item was first found, or -1 if it wasn't found.
        /// </returns>
        public int IndexOf(Fonts.Glyphs.GlyphPoint item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Inserts the specified contour before the contour at the specified index.
        /// </summary>
        /// <param name="index">The index at which to insert the specified path.</param>
        /// <param name="item">The contour to insert.</param>
        public void Insert(int index, Fonts.Glyphs.GlyphPoint item)
        {
            items.Insert(index, item);
        }

        /// <summary>
        /// Removes the contour at the specified index.
        /// </summary>
        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        /// <summary>
        /// Returns the glyph point list at the specified index.
        /// </summary>
        /// <param name="index">The index of the glyph contour to return.</param>
        /// <returns>The contour at the specified index.</returns>
        public Fonts.Glyphs.GlyphPoint this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the list.
        /// </summary>
        /// <returns>
        /// An enumerator for the list.
        /// </returns>
        public IEnumerator<Fonts.Glyphs.GlyphPoint> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adds the specified contour to the end of the list.
        /// </summary>
        /// <param name="item">The contour to add to the list.</param>
        public void Add(Fonts.Glyphs.GlyphPoint item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Clears this glyph contour list, removing all contours from the list.
        /// </summary>
        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Returns whether this list of contours contains the specified item.
        /// </summary>
        /// <param name="item">The contour to search this list for.</param>
        /// <returns>True if the list contains the contour, false otherwise.</returns>
        public bool Contains(Fonts.Glyphs.GlyphPoint item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// Copies the contours from this list to the specified array of contours starting at the specified index.
        /// </summary>
        /// <param name="array">The array to which to copy the contours.</param>
        /// <param name="arrayIndex">The index in the array at which to start copying.</param>
        public void CopyTo(Fonts.Glyphs.GlyphPoint[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the specified item from the list.
        /// </summary>
        /// <param name="item">The contour to remove from the list.</param>
        /// <returns>True if the contour was removed, false if it was not found.</returns>
        public bool Remove(Fonts.Glyphs.GlyphPoint item)
        {
            return items.Remove(item);
        }

        /// <summary>
        /// The number of contours in this list.
        /// </summary>
        public int Count => items.Count;

        /// <summary>
        /// Whether this list is read-only. This always returns false.
        /// </summary>
        public bool IsReadOnly { get => isReadOnly; private set => isReadOnly = value; }
    }
}
