/*
 * Gives the structure tree root and structure elements one child-list view over their K entry,
 * which may be absent, a single child or an array. Count, GetItem, Insert, Remove, RemoveAt and
 * SetItem each handle those three shapes. Insert turns a single child into an array when a second
 * child is added. Children are wrapped through the CreateItem hook that each subclass supplies,
 * while A and C wrap their entries by node kind. OnChanged raises Changed for subclasses that
 * watch their dictionary.
 */
using App.Caching2;
using DictionaryBases;
using Model3;
using Naming;
using NodeModel;
using NodeVisiting;
using KidKinds;
using PdfArrayBases;
using PdfNames;
using Pdf.Attributes;
using PdfStructure;
using KidKinds;
using System;
using TypedElements;

namespace PdfModel
{
	/// <summary>
	///  For rules concerning structure keys
	/// </summary>
	/// <see cref="PDF32000_2008.pdf[8.9.8 Types of Structure Elements]" />
	/// <see cref="PDF32000_2008.pdf[14.7.2 Structure Hierarchy]" />
	internal abstract class NodeBase : DictionaryBase
	{
		/// <summary>
		/// Raised whenever the tree is changed.
		/// </summary>
		public event NodeVisitHandler Changed;

		protected abstract IPdfFlags CreateItem(Tree.Core.TreeNode node);

		#region Type/Constructor

		protected NodeBase()
		{
		}

		/// <param name="dict">Has to be non-null</param>
		/// <exception cref="NullReferenceException" />
		/// <exception cref="Exception" />
		/// <see cref="PDF32000_2008.pdf[14.7.2 Structure Hierarchy]" />
		public static NodeBase CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict == null)
				throw new NullReferenceException();

			// A missing Type is read as StructElem, and StructTreeRoot yields the cached
			// DocumentTree. Any other Type throws.
			PdfName Type = dict.GetName(CacheKey.Type);
			// If Type is undefined, it is treated as a structure element
			if (Type == null || Type.Symbol == CacheKey.StructElem)
				return StructureElement.CreateFromPOS(dict);
			if (Type.Symbol == CacheKey.StructTreeRoot)
				return DocumentTree.CreateFromPOS(dict);
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693259844));
		}

		#endregion

		#region Methods

		public int Count
		{
			get
			{
				// An absent K counts as 0, an array counts its length, and any other value counts
				// as 1.
				Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.K);
				if (obj == null)
					return 0;
				if (obj.IsList())
					return obj.AsList().Count;
				else // Assume it is a single item
					return 1;
			}
		}

		/// <exception cref="ArgumentOutOfRangeException"/>
		public IPdfFlags GetItem(int key)
		{
			// K references either an array of items or a single item
			Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.K);
			if (obj == null)
				throw new ArgumentOutOfRangeException();
			if (obj.IsList())
			{
				SequenceNode arr = obj.AsList();
				// Valid keys run from 0 to Count - 1. With three children, keys 0, 1 and 2 pass
				// and 3 throws. A single child is reachable only as key 0.
				if (key < 0 || key > arr.Count - 1)
					throw new ArgumentOutOfRangeException();
				return CreateItem(arr.GetChild(key));
			}
			else
			{
				if (key == 0)
					return CreateItem(obj);
				else
					throw new ArgumentOutOfRangeException();
			}
		}

		public void Append(IPdfFlags item)
		{
			Insert(Count, item);
		}

		/// <exception cref="ArgumentOutOfRangeException"/>
		public void Insert(int index, IPdfFlags item)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException();

			// The item must derive from PdfObject, or the cast throws InvalidCastException.
			Tree.Core.TreeNode itemNode = ((PdfObject)item).GetDictionary();
			Tree.Core.TreeNode current = GetRootRecord().GetChild(CacheKey.K);
			if (current == null)
			{
				// With no children, only index 0 is accepted, and the child is stored directly
				// rather than inside an array.
				if (index != 0)
					throw new ArgumentOutOfRangeException();
				GetRootRecord().SetChild(CacheKey.K, itemNode);
				return;
			}

			if (current.IsList())
			{
				// Only the lower bound is checked here; the upper bound is left to the list's
				// Insert.
				current.AsList().Insert(index, itemNode);
				return;
			}

			// A single item becomes the first entry of a new array
			if (index > 1)
				throw new ArgumentOutOfRangeException();
			SequenceNode kids = new SequenceNode();
			GetRootRecord().RemoveChild(CacheKey.K);
			kids.Add(current);
			kids.Insert(index, itemNode);
			GetRootRecord().SetChild(CacheKey.K, kids);
		}

		public void Remove(IPdfFlags item)
		{
			Tree.Core.TreeNode current = GetRootRecord().GetChild(CacheKey.K);
			if (current == null)
				return;

			Tree.Core.TreeNode itemNode = ((PdfObject)item).GetDictionary();
			// Matching is by reference to the same node, not by contents. A single child that is a
			// different node leaves K unchanged.
			if ((object)current == (object)itemNode)
			{
				GetRootRecord().SetChild(CacheKey.K, null);
				return;
			}

			if (current.IsList())
				current.AsList().Remove(itemNode);
		}

		/// <exception cref="ArgumentOutOfRangeException"/>
		public void RemoveAt(int index)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException();

			Tree.Core.TreeNode current = GetRootRecord().GetChild(CacheKey.K);
			if (current == null)
				throw new ArgumentOutOfRangeException();

			if (!current.IsList())
			{
				if (index != 0)
					throw new ArgumentOutOfRangeException();
				// Removing the single child clears K. Removing from an array never collapses it
				// back to one child, so an emptied array stays in place.
				GetRootRecord().SetChild(CacheKey.K, null);
				return;
			}

			SequenceNode kids = current.AsList();
			if (index > kids.Count - 1)
				throw new ArgumentOutOfRangeException();
			kids.RemoveAt(index);
		}

		/// <exception cref="ArgumentOutOfRangeException"/>
		public void SetItem(int index, IPdfFlags item)
		{
			Tree.Core.TreeNode current = GetRootRecord().GetChild(CacheKey.K);
			if (current == null)
				throw new ArgumentOutOfRangeException();

			// Replacement keeps the current shape: an array stays an array, and a single child is
			// swapped in place.
			if (current.IsList())
			{
				SequenceNode kids = GetRootRecord().GetArray(CacheKey.K);
				if (index < 0 || index > kids.Count - 1)
					throw new ArgumentOutOfRangeException();
				kids.SetChild(index, ((PdfObject)item).GetDictionary());
				return;
			}

			if (index != 0)
				throw new ArgumentOutOfRangeException();
			GetRootRecord().SetChild(CacheKey.K, ((PdfObject)item).GetDictionary());
		}

		public PdfObject A
		{
			get
			{
				Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.A);
				if (obj == null)
					return null;
				// Keyed nodes are rejected before the other kind checks. A dictionary becomes
				// NodeItem, an array becomes TypedElementList, and anything else throws.
				if (obj.IsKeyed())
					throw new NotSupportedException();
				if (obj.IsGroup())
					return NodeItem.CreateFromPOS(obj);
				if (obj.IsList())
					return TypedElementList.CreateFromPOS(obj.AsList());
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878192740));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.A, value?.GetDictionary());
			}
		}

		public PdfObject C
		{
			get
			{
				Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.C);
				if (obj == null)
					return null;
				// C has no setter. A name becomes NameWrapper, an array becomes PdfArrayBase, and
				// anything else throws.
				if (obj.IsIndexed())
					return NameWrapper.CreateFromPOS(obj.AsIndexed());
				if (obj.IsList())
					return PdfArrayBase.CreateFromPOS(obj.AsList());
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886001899));
			}
		}

		protected void OnChanged()
		{
			// Passes this as the changed node; with no subscribers, nothing happens.
			Changed?.Invoke(this);
		}

		#endregion
	}
}
