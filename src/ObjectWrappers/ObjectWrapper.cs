/*
 * Base for wrappers that pair a ContentNode with a FilterList of resource state and a link to the
 * owning ContentNodeCollection. Subclasses implement Detach, Copy and ReplaceChildren, each
 * returning the nodes involved as a ContentNodeList. Like TextNode, they set the node and the
 * resource state in their constructors. The virtual flags all default to false, and the As methods
 * cast this wrapper to a concrete subclass.
 */
using System;
using System.Runtime.CompilerServices;
using Geometry6;
using StructureNodes;
using Model;
using Constraints;
using ParentTrees;
using ContentNodeLists;
using TextRuns;
using Elements2;
using Markup;
using Interaction;
using MarkedContentElements;
using ShapeInteractions;
using ElementTransferCommands;
using PdfContentSet;
using FilterCollections;

namespace ObjectWrappers
{
	internal abstract class ObjectWrapper : IDisposable
	{
		private ContentNode contentNode;

		/// <summary>
		/// Written only through SetResourceState. CloneWrapper calls Clone on it, so it must be set
		/// before cloning.
		/// </summary>
		private FilterList resourceState;

		private ContentNodeCollection parent;

		public abstract ContentNodeList Detach();

		public abstract ContentNodeList Copy();

		public abstract ContentNodeList ReplaceChildren(ContentNodeList source, ContentNodeList target);

		public abstract string UnicodeText { get; }

		[SpecialName]
		public ContentNode GetContentNode()
		{
			return contentNode;
		}

		[SpecialName]
		protected void SetContentNode(ContentNode node)
		{
			contentNode = node;
		}

		[SpecialName]
		public FilterList GetResourceState()
		{
			return resourceState;
		}

		[SpecialName]
		protected void SetResourceState(FilterList state)
		{
			resourceState = state;
		}

		internal virtual ObjectWrapper CloneWrapper()
		{
			ObjectWrapper clone = (ObjectWrapper)SingletonHolder120.IqHOmc6U8O5(this, SingletonHolder120.Instance8);
			// The clone gets the list returned by Clone instead of sharing this wrapper's
			// FilterList.
			clone.SetResourceState(GetResourceState().Clone());
			return clone;
		}

		internal ContentNodeCollection Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}

		[SpecialName]
		public virtual bool IsInline()
		{
			return false;
		}

		[SpecialName]
		public virtual bool IsBlockLevel()
		{
			return false;
		}

		[SpecialName]
		public virtual bool IsTransparent()
		{
			return false;
		}

		[SpecialName]
		public virtual bool HasOwnState()
		{
			return false;
		}

		public virtual bool IsMarkedContent
		{
			get
			{
				return false;
			}
		}

		[SpecialName]
		public virtual bool IsFlattened()
		{
			return false;
		}

		[SpecialName]
		public TextRun AsRenderable()
		{
			// Casts through object and throws InvalidCastException when this wrapper is not a
			// TextRun; the other As methods follow the same rule.
			return (TextRun)(object)this;
		}

		[SpecialName]
		public ShapeInteraction AsLayoutNode()
		{
			return (ShapeInteraction)(object)this;
		}

		[SpecialName]
		public ShapeHandle AsVisitable()
		{
			return (ShapeHandle)(object)this;
		}

		[SpecialName]
		public ElementCopyCommand AsPageElement()
		{
			return (ElementCopyCommand)(object)this;
		}

		[SpecialName]
		public TextNode AsTextNode()
		{
			return (TextNode)(object)this;
		}

		public virtual void Dispose()
		{
			SharedStateHolder77.IqHOmc6U8O5(this, SharedStateHolder77.Secondary);
		}

		[SpecialName]
		public ConstraintHost GetDocumentContext()
		{
			// Reads the context of the wrapped node, so SetContentNode must have run first.
			return GetContentNode().GetContext();
		}
	}
}
