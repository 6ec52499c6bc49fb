/*
 * Wraps a dictionary node as the root of a structure tree and reports edits to its child list
 * through the inherited Changed event. The wrapper is stored as the node's annotation, so repeated
 * CreateFromPOS calls for one node share one instance and one set of handlers. The constructor
 * subscribes to the dictionary and, when K holds a list, to that list as well. Both subscriptions
 * end in OnChanged, and Dispose removes them again. Each property reads one entry of the root
 * record, wrapping it when present and returning null when absent, and writes the entry back from
 * the wrapped value.
 */
using App.Caching2;
using ArrayHandlers;
using ContentAccess;
using DictionaryHandlers;
using ItemLookup;
using Naming;
using NodeModel;
using PageTreeRoots;
using PageTrees;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfModel;
using PdfNames;
using PdfStructure;
using KidKinds;
using System;
using Tree.Numerics;

internal class DocumentTree : NodeBase, IDisposable
{
	#region Static

	/// <summary>
	/// The first call builds and attaches the wrapper, and later calls return the attached one. The
	/// cast throws InvalidCastException if the node already carries an annotation of another type.
	/// </summary>
	internal static DocumentTree CreateFromPOS(ObjectTree.TreeNode dict)
	{
		if (dict.GetAnnotation() == null)
			dict.SetAnnotation(new DocumentTree(dict));
		return (DocumentTree)dict.GetAnnotation();
	}

	public static DocumentTree CreateEmpty()
	{
		ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
		DocumentTree tree = CreateFromPOS(dict);

		// Setting Type to StructTreeRoot makes NodeBase.CreateFromPOS, which dispatches on Type,
		// return this root rather than a structure element.
		tree.Type = NameWrapper.FromKey(CacheKey.StructTreeRoot);
		tree.GetDictionary().GetOrCreateContext();
		return tree;
	}

	#endregion

	#region Type/Constructor

	private DocumentTree(ObjectTree.TreeNode dict) : base()
	{
		SetDictionary(dict);

		GetRootRecord().Changed += new DictionaryHandler(OnDictionaryChanged);
		// A missing K or a single-item K has no list to watch, so no list handler is added here. A
		// list assigned later is picked up by OnDictionaryChanged.
		if (GetRootRecord().GetChild(CacheKey.K) != null && GetRootRecord().GetChild(CacheKey.K).IsList())
			GetRootRecord().GetChild(CacheKey.K).AsList().AddChangedHandler(new ListChangeListener(OnKidsChanged));
	}

	private void OnKidsChanged(SequenceNode kids, int index)
	{
		OnChanged();
	}

	private void OnDictionaryChanged(ObjectTree.TreeNode dict, CacheKey key)
	{
		// Only changes to K raise Changed; edits to Type, RoleMap or any other entry do not.
		if (key == CacheKey.K)
		{
			if (GetRootRecord().GetChild(CacheKey.K) != null && GetRootRecord().GetChild(CacheKey.K).IsList())
				GetRootRecord().GetChild(CacheKey.K).AsList().AddChangedHandler(new ListChangeListener(OnKidsChanged));
			OnChanged();
		}
	}

	#endregion

	#region Methods

	public NameWrapper Type
	{
		get
		{
			PdfName name = GetRootRecord().GetName(CacheKey.Type);
			if (name != null)
				return NameWrapper.CreateFromPOS(name);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
		}
	}

	protected override IPdfFlags CreateItem(Tree.Core.TreeNode node)
	{
		// Children of the root must be dictionaries, and each one is wrapped as a structure
		// element.
		if (!node.IsGroup())
			throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625431447));
		return StructureElement.CreateFromPOS(node.AsGroup());
	}

	public PageTreeNode IDTree
	{
		get
		{
			ObjectTree.TreeNode node = GetRootRecord().GetNode(CacheKey.IDTree);
			if (node != null)
				return PageTreeNode.CreateFromPOS(node);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.IDTree, value?.GetDictionary());
		}
	}

	public PageTreeRoot ParentTree
	{
		get
		{
			ObjectTree.TreeNode node = GetRootRecord().GetNode(CacheKey.ParentTree);
			if (node != null)
				return PageTreeRoot.CreateFromPOS(node);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.ParentTree, value?.GetDictionary());
		}
	}

	public PdfIntegerNumber ParentTreeNextKey
	{
		get
		{
			PdfInteger number = GetRootRecord().GetInteger(CacheKey.ParentTreeNextKey);
			if ((NumericNode)number != null)
				return PdfIntegerNumber.CreateFromPOS(number);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.ParentTreeNextKey, value?.GetInteger());
		}
	}

	public ItemLookupSection RoleMap
	{
		get
		{
			ObjectTree.TreeNode node = GetRootRecord().GetNode(CacheKey.RoleMap);
			if (node != null)
				return ItemLookupSection.CreateFromPOS(node);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.RoleMap, value?.GetDictionary());
		}
	}

	public ObjectResolver ClassMap
	{
		get
		{
			ObjectTree.TreeNode node = GetRootRecord().GetNode(CacheKey.ClassMap);
			if (node != null)
				return ObjectResolver.CreateFromPOS(node);
			return null;
		}
		set
		{
			GetRootRecord().SetChild(CacheKey.ClassMap, value?.GetDictionary());
		}
	}

	#endregion

	#region Interface Implementations
	#region IDisposable

	public void Dispose()
	{
		// Undoes the constructor's subscriptions. The list handler is removed only from the K that
		// is a list at the time of disposal.
		GetRootRecord().Changed -= new DictionaryHandler(OnDictionaryChanged);
		if (GetRootRecord().GetChild(CacheKey.K) != null && GetRootRecord().GetChild(CacheKey.K).IsList())
			GetRootRecord().GetChild(CacheKey.K).AsList().RemoveChangedHandler(new ListChangeListener(OnKidsChanged));

		GC.SuppressFinalize(this);
	}

	#endregion
	#endregion
}
