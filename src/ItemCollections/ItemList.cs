/*
 * Wraps a private List of MtqBFQi6uuhwPPrtY51 and exposes it as an IList, forwarding each member
 * straight to the inner list. Indexing, ordering, duplicates, nulls and exceptions for
 * out-of-range indexes therefore behave as they do for List<T>. IsReadOnly is set to false in the
 * constructor and has a private setter, so it stays false, and no member checks it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ItemCollections
{
	internal class ItemList : IList<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51>, ICollection<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51>, IEnumerable<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51>, IEnumerable
	{
		/// <summary>
		/// Only the reference is readonly; the contents still change through Add, Insert, Remove
		/// and the indexer.
		/// </summary>
		private readonly List<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51> items;

		private bool isReadOnly;

		public ItemList()
		{
			items = new List<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51>();
			IsReadOnly = false;
		}

		public int IndexOf(GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 item)
		{
			// An index equal to Count appends the item; a larger or negative index makes List
			// throw ArgumentOutOfRangeException.
			items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 this[int index]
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

		public IEnumerator<GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator reuses the generic one, so both walk the same sequence.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Add(GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 item)
		{
			return items.Contains(item);
		}

		public void CopyTo(GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public bool Remove(GVm5OkiA18XfmhvNnM7.MtqBFQi6uuhwPPrtY51 item)
		{
			// Removes only the first equal item and returns false when there is no match.
			return items.Remove(item);
		}

		public int Count => items.Count;

		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			private set
			{
				isReadOnly = value;
			}
		}
	}
}
