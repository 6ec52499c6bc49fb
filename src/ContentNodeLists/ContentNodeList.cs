/*
 * Keeps an ordered list of content nodes, mostly by forwarding to an inner List, and can sort that
 * list into document order. EnsureSorted sorts once with a DepthComparer that ranks nodes by
 * ContentNode.GetDocumentOrder and caches each node's order for that sort. It then sets a flag so
 * later calls return at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Model;

namespace ContentNodeLists
{
	[DefaultMember("Item")]
	internal class ContentNodeList : IEnumerable<ContentNode>, IEnumerable
	{
		private readonly List<ContentNode> items;

		/// <summary>
		/// Set by EnsureSorted; no member of this class clears it.
		/// </summary>
		private bool sorted;

		public ContentNodeList()
		{
			items = new List<ContentNode>();
		}

		public ContentNodeList(IEnumerable<ContentNode> nodes)
		{
			items = new List<ContentNode>();
			items.AddRange(nodes);
		}

		public IEnumerator<ContentNode> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public void Add(ContentNode node)
		{
			items.Add(node);
		}

		public void AddRange(IEnumerable<ContentNode> nodes)
		{
			items.AddRange(nodes);
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(ContentNode node)
		{
			return items.Contains(node);
		}

		public void CopyTo(ContentNode[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public bool Remove(ContentNode node)
		{
			return items.Remove(node);
		}

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int IndexOf(ContentNode node)
		{
			return items.IndexOf(node);
		}

		public void Insert(int index, ContentNode node)
		{
			items.Insert(index, node);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public void RemoveRange(int index, int count)
		{
			items.RemoveRange(index, count);
		}

		[SpecialName]
		public ContentNode GetAt(int index)
		{
			return items[index];
		}

		[SpecialName]
		public void SetAt(int index, ContentNode node)
		{
			items[index] = node;
		}

		/// <summary>
		/// Returns a new list over a copy of the range, and its sorted flag starts false.
		/// </summary>
		public ContentNodeList GetRange(int index, int count)
		{
			return new ContentNodeList(items.GetRange(index, count));
		}

		public void EnsureSorted()
		{
			if (sorted)
			{
				return;
			}
			// For more than 100 nodes, the first node's parent runs CacheTotalNodeCountBefore
			// before the sort. Each comparison may call GetDocumentOrder, which calls
			// GetTotalNodeCountBefore on every ancestor.
			if (Count > 0 && items.Count > 100)
			{
				GetAt(0).GetParent().CacheTotalNodeCountBefore();
			}
			// A fresh comparer is made per sort, so its order cache never outlives this call.
			items.Sort(new DepthComparer());
			sorted = true;
		}

		private class DepthComparer : IComparer<ContentNode>
		{
			public int Compare(ContentNode first, ContentNode second)
			{
				if (first == second)
				{
					return 0;
				}
				int num;
				// Each node's order is computed at most once per sort and reused after that,
				// because GetDocumentOrder walks all of the node's ancestors.
				if (!orderCache.TryGetValue(first, out num))
				{
					num = first.GetDocumentOrder();
					orderCache.Add(first, num);
				}
				int num2;
				if (!orderCache.TryGetValue(second, out num2))
				{
					num2 = second.GetDocumentOrder();
					orderCache.Add(second, num2);
				}
				// Lower document order sorts first: orders 4 and 9 give -1 for (4, 9) and 1 for
				// (9, 4).
				if (num > num2)
				{
					return 1;
				}
				return -1;
			}

			public DepthComparer()
			{
				orderCache = new Dictionary<ContentNode, int>();
			}

			private readonly Dictionary<ContentNode, int> orderCache;
		}
	}
}
