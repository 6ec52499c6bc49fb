/*
 * Base of the content tree: each node holds its parent container and a ConstraintHost context
 * fixed at construction, and subclasses supply the geometry and the build steps. BuildWrapper and
 * GetFirstChild turn a node into an ObjectWrapper through a ContentNodeCollection.
 * GetDocumentOrder walks the parent chain, and ContainsNode walks down through child containers.
 */
using System.Runtime.CompilerServices;
using ConvexGeometry;
using Filtering;
using PdfTextLayout;
using IntMatching;
using Selection;
using Geometry6;
using StructureNodes;
using Constraints;
using ParentTrees;
using ContentNodeLists;
using TextRuns;
using Elements2;
using Interaction;
using PdfContentSet;
using MarkedContentElements;
using ShapeInteractions;
using ElementTransferCommands;
using ObjectWrappers;

namespace Model
{
	internal abstract class ContentNode : ContentItem
	{
		/// <summary>
		/// Null for a root. SetParent is the only writer here, and GetDocumentOrder and
		/// PropagateChange stop walking when they reach null.
		/// </summary>
		private ContentContainer parent;

		private readonly ConstraintHost context;

		[SpecialName]
		public abstract ConvexGeometry.ConvexPolygon GetStructure();

		[SpecialName]
		public abstract Rectangle2 GetRootInfo();

		internal abstract void BuildInto(ContentNodeCollection collection, IFilterMatcher filterMatcher, IIntMatcher intMatcher, bool flag);

		internal abstract void BuildChildren(ConvexGeometry.ConvexPolygon structure, ContentNodeCollection collection, SelectionMode state, IFilterMatcher filterMatcher, IIntMatcher intMatcher, bool firstFlag, bool secondFlag);

		protected ContentNode(ConstraintHost host)
		{
			context = host;
		}

		public ObjectWrapper BuildWrapper()
		{
			// Builds with no filter matcher, no int matcher and a false flag, and takes the
			// collection's first item as this node's wrapper.
			ContentNodeCollection collection = new ContentNodeCollection(GetContext());
			BuildInto(collection, null, null, false);
			return collection.FirstItem();
		}

		[SpecialName]
		public virtual bool HasChildren()
		{
			return false;
		}

		[SpecialName]
		public virtual bool HasResources()
		{
			return false;
		}

		[SpecialName]
		public ContentContainer AsContainer()
		{
			// Casts through object and throws InvalidCastException when the node is not that type;
			// ContainsNode checks HasChildren before it casts.
			return (ContentContainer)(object)this;
		}

		[SpecialName]
		public ShapeBase AsDisplayable()
		{
			return (ShapeBase)(object)this;
		}

		[SpecialName]
		public MarkedContentElement AsReferenceable()
		{
			return (MarkedContentElement)(object)this;
		}

		[SpecialName]
		public ContentContainer GetParent()
		{
			return parent;
		}

		[SpecialName]
		internal void SetParent(ContentContainer container)
		{
			parent = container;
		}

		[SpecialName]
		public ConstraintHost GetContext()
		{
			return context;
		}

		/// <summary>
		/// True when this node lies anywhere below node, searched depth first. a.ContainsNode(b)
		/// asks whether b holds a, not the reverse.
		/// </summary>
		public bool ContainsNode(ContentNode node)
		{
			// A childless node ends the recursion. Any node reporting HasChildren must be a
			// ContentContainer, or the cast below throws.
			if (!node.HasChildren())
			{
				return false;
			}
			var enumerator = node.AsContainer().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ContentNode child = enumerator.Current;
					if (child == this)
					{
						return true;
					}
					if (ContainsNode(child))
					{
						return true;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			return false;
		}

		[SpecialName]
		public int GetDocumentOrder()
		{
			int num = 0;
			ContentNode current = this;
			for (ContentContainer container = GetParent(); container != null; container = container.GetParent())
			{
				// For each ancestor, adds the count of nodes before the current one plus one for
				// the ancestor itself. Example: 3 nodes before this one in its parent and 5 before
				// the parent in the root give (3+1)+(5+1) = 10. A root returns 0.
				num += container.GetTotalNodeCountBefore(current) + 1;
				current = container;
			}
			return num;
		}

		protected virtual void PropagateChange()
		{
			// Passes the change to the parent; the chain ends at a node whose parent is null.
			if (GetParent() != null)
			{
				GetParent().PropagateChange();
			}
		}

		public ContentNode GetFirstChild()
		{
			// Copies the wrapper built for this node and takes the first node of that copy; if the
			// copy is empty, GetAt(0) throws.
			ContentNodeList list = BuildWrapper().Copy();
			return list.GetAt(0);
		}

		public int? StructParents
		{
			get
			{
				return GetContext().StructParents;
			}
		}

		/// <summary>
		/// ContentItem names the same members in its own words; each forwards to this node's.
		/// </summary>
		ConvexGeometry.ConvexPolygon ContentItem.GetBounds() => GetStructure();

		Rectangle2 ContentItem.GetBoundingBox() => GetRootInfo();

		bool ContentItem.IsVisibleContent() => HasChildren();

		bool ContentItem.IsArtifact() => HasResources();

		ContentContainer ContentItem.GetFillState() => AsContainer();

		ShapeBase ContentItem.GetParentNode() => AsDisplayable();

		ContentContainer ContentItem.GetStrokeState() => GetParent();

		ConstraintHost ContentItem.GetStructureNode() => GetContext();

		/// <summary>
		/// Returns the sum from GetDocumentOrder, not a nesting level.
		/// </summary>
		int ContentItem.GetDepth() => GetDocumentOrder();

		ObjectWrapper ContentItem.GetChildren() => BuildWrapper();

		bool ContentItem.ContainsItem(ContentNode node) => ContainsNode(node);

		ContentNode ContentItem.GetCurrent() => GetFirstChild();
	}
}
