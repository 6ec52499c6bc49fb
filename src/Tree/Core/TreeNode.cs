/*
 * Defines the abstract base for every node in the object tree. It keeps four pieces of per-node
 * state: a parent link, a frozen flag, an attached annotation object and a combined change-handler
 * delegate. Subclasses override exactly the Is* flag they match, and each As* method pairs a flag
 * with one concrete type. GetOrCreateContext, GetContext and GetRoot walk Parent links and treat
 * ObjectReference nodes, marked by IsContext, as the boundary between indirect objects.
 * GetOrCreateContext also rewires a node's container so that the node sits behind a new reference.
 */
using System;
using System.Runtime.CompilerServices;
using ObjectHandlers;
using ByteSinks;
using Visitors;
using HexData;
using App.Caching2;
using Tree.Leaves;
using Tree.Numerics;
using PdfStrings;
using PdfReferences;
using Model3;
using PdfIntegers;
using PdfNames;
using Payloads;

namespace Tree.Core;

internal abstract class TreeNode
{
	/// <summary>
	/// Holds the combined delegate of all subscribers; Add and Remove never edit it in place but
	/// swap in a new combined delegate, so a reader always sees a complete list.
	/// </summary>
	private ObjectHandler changeHandler;

	/// <summary>
	/// Null for a node outside any container; GetContext and GetRoot climb through this link, and
	/// GetOrCreateContext clears and replaces it.
	/// </summary>
	private TreeNode parentNode;

	private bool isFrozen;

	/// <summary>
	/// Stored and returned unchanged by GetAnnotation and SetAnnotation; nothing else in this class
	/// reads it.
	/// </summary>
	private PdfObject annotation;

	[System.Runtime.CompilerServices.SpecialName]
	public abstract bool IsRaw();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract bool IsEmpty();

	protected internal abstract void Freeze();

	public abstract TreeNode Clone();

	public abstract TreeNode DeepCopy();

	public abstract void Write(IByteSink sink);

	public abstract void Accept(IPdfVisitor visitor);

	[System.Runtime.CompilerServices.SpecialName]
	public void AddChangeHandler(ObjectHandler PropertyChanged)
	{
		ObjectHandler value = changeHandler;
		ObjectHandler current;
		// Lock-free update: if another thread replaced changeHandler between the read and
		// CompareExchange, the exchange fails, returns the newer delegate and the loop recombines
		// from it. Combining with a null current yields the added handler alone.
		do
		{
			current = value;
			ObjectHandler value2 = (ObjectHandler)System.Delegate.Combine(current, PropertyChanged);
			value = System.Threading.Interlocked.CompareExchange(ref changeHandler, value2, current);
		}
		while ((object)value != current);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveChangeHandler(ObjectHandler PropertyChanged)
	{
		ObjectHandler value = changeHandler;
		ObjectHandler current;
		// Same retry loop as AddChangeHandler; Delegate.Remove drops the last matching occurrence
		// and leaves the list unchanged when the handler is absent, becoming null once the last
		// one is removed.
		do
		{
			current = value;
			ObjectHandler value2 = (ObjectHandler)System.Delegate.Remove(current, PropertyChanged);
			value = System.Threading.Interlocked.CompareExchange(ref changeHandler, value2, current);
		}
		while ((object)value != current);
	}

	protected TreeNode()
	{
		SetFrozen(value: false);
	}

	protected virtual void OnChanged(System.EventArgs e)
	{
		// The event args are ignored; each handler receives the node itself. The ?. reads the
		// field once, so a concurrent removal cannot null it between check and call.
		changeHandler?.Invoke(this);
	}

	public TreeNode Parent
	{
		get
		{
			return parentNode;
		}
		protected internal set
		{
			parentNode = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsGroup()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsList()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsInteger()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsDouble()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsNumeric()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsKeyed()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsIndexed()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsLeafNode()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsSlot()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsValue()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsMapped()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsContext()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsPair()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool IsMarked()
	{
		return false;
	}

	/// <summary>
	/// Every As* method returns null when its Is* flag is false and otherwise casts. A subclass
	/// that answers true to a flag must therefore be the paired type, here ObjectTree.TreeNode, or
	/// the cast throws InvalidCastException.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public ObjectTree.TreeNode AsGroup()
	{
		if (!IsGroup())
		{
			return null;
		}
		return (ObjectTree.TreeNode)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public NodeModel.SequenceNode AsList()
	{
		if (!IsList())
		{
			return null;
		}
		return (NodeModel.SequenceNode)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BooleanNodes.BooleanNode AsPair()
	{
		if (!IsPair())
		{
			return null;
		}
		return (BooleanNodes.BooleanNode)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PdfInteger AsInteger()
	{
		if (!IsInteger())
		{
			return null;
		}
		return (PdfInteger)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PdfName AsIndexed()
	{
		if (!IsIndexed())
		{
			return null;
		}
		return (PdfName)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PdfEncodedStreams.PdfEncodedStream AsKeyed()
	{
		if (!IsKeyed())
		{
			return null;
		}
		return (PdfEncodedStreams.PdfEncodedStream)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public HexString AsMapped()
	{
		if (!IsMapped())
		{
			return null;
		}
		return (HexString)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PdfString AsValue()
	{
		if (!IsValue())
		{
			return null;
		}
		return (PdfString)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BlobNode AsSlot()
	{
		if (!IsSlot())
		{
			return null;
		}
		return (BlobNode)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BinaryLeaf AsLeaf()
	{
		if (!IsLeafNode())
		{
			return null;
		}
		return (BinaryLeaf)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public NumericNode AsNumeric()
	{
		if (!IsNumeric())
		{
			return null;
		}
		return (NumericNode)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PdfNumeric.PdfReal AsDouble()
	{
		if (!IsDouble())
		{
			return null;
		}
		return (PdfNumeric.PdfReal)this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal ObjectReference ToContext()
	{
		if (!IsContext())
		{
			return null;
		}
		return (ObjectReference)this;
	}

	public virtual TreeNode GetSelf()
	{
		return this;
	}

	/// <summary>
	/// Returns the reference that owns this node, making one if needed. If this node is itself a
	/// reference, it is returned. If the parent is a reference, the parent is returned. With any
	/// other parent, a new reference is spliced into the parent's slot in place of this node.
	/// </summary>
	public ObjectReference GetOrCreateContext()
	{
		if (IsContext())
		{
			return ToContext();
		}
		if (Parent != null)
		{
			if (Parent.IsContext())
			{
				return Parent.ToContext();
			}
			TreeNode parent = Parent;
			// The old parent is kept in a local because Parent is cleared before the reference is
			// built around this node.
			Parent = null;
			ObjectReference reference = new ObjectReference(null, this);
			// The new reference joins the same document as the nearest enclosing reference, if
			// there is one.
			if (parent.GetContext() != null)
			{
				reference.Document = parent.GetContext().Document;
			}
			if (parent.IsList())
			{
				// The slot is looked up while the container still holds this node; SetChild then
				// puts the reference in that same index or key.
				int index = parent.AsList().IndexOf(this);
				parent.AsList().SetChild(index, reference);
			}
			else if (parent.IsGroup())
			{
				CacheKey child = parent.AsGroup().FindKey(this);
				parent.AsGroup().SetChild(child, reference);
			}
			else
			{
				// Only list and group containers can have a child swapped, so any other parent
				// type stops with an exception.
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(70356));
			}
			return reference;
		}
		// Without a parent there is no slot to replace, so the new reference is returned
		// unattached and with no document set.
		return new ObjectReference(null, this);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsFrozen()
	{
		return isFrozen;
	}

	[System.Runtime.CompilerServices.SpecialName]
	protected internal void SetFrozen(bool value)
	{
		isFrozen = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ObjectReference GetContext()
	{
		if (!IsContext())
		{
			return Parent?.GetContext();
		}
		return ToContext();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal PdfObject GetAnnotation()
	{
		return annotation;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetAnnotation(PdfObject value)
	{
		annotation = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public TreeNode GetRoot()
	{
		// Starts from the parent and skips over reference nodes; a null parent, or running past
		// the top through references, returns this node.
		TreeNode node = Parent;
		while (node != null && node.IsContext())
		{
			node = node.Parent;
		}
		return node ?? this;
	}
}
