/*
 * Shared base for drawable content shapes: it holds a transform matrix, a clip node set and a
 * graphics state, and caches the shape's region. GetStructure fills the cache from the subclass's
 * GetFormState, and PropagateChange clears it when the matrix changes, so the next query rebuilds
 * it. BuildChildren screens a shape by region and filter, then asks the subclass's CreateHandleAt
 * for a selection handle. The Has* methods report capabilities, and the Get*State methods cast
 * this object to a concrete shape type.
 */
using StructureTreeNodes;
using Geometry.Matrices;
using NodeSets;
using Pdf.Annotations2;
using PathShapes;
using Shapes3;
using Geometry6;
using App.Rendering.State;
using ParentTrees;
using Shapes;
using System;

namespace Elements2
{
	internal abstract class ShapeBase : Model.ContentNode, ContentState.IContentStateSource
	{
		/// <summary>
		/// Region from GetFormState, kept until PropagateChange sets it back to null.
		/// </summary>
		protected ConvexGeometry.ConvexPolygon cachedPath;

		protected ConvexGeometry.ConvexPolygon cachedOutline;

		protected Matrix scale;

		protected NodeSet fillStyle;

		protected ElementGraphicsState shading;

		public abstract ConvexGeometry.ConvexPolygon GetFormState();

		internal abstract ObjectWrappers.ObjectWrapper CreateHandleAt(ConvexGeometry.ConvexPolygon region, PdfContentSet.ContentNodeCollection nodes, IntMatching.IIntMatcher matcher, Selection.SelectionMode mode);

		protected ShapeBase(ConstraintHost context, Matrix matrix, NodeSet clip, ElementGraphicsState state) : base(context)
		{
			// Every constructor argument is required; a null one throws NullReferenceException.
			scale = (matrix ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480992858)));
			fillStyle = (clip ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311305414)));
			shading = (state ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989869327)));
		}

		public virtual void ApplyMatrix(Matrix matrix)
		{
			if (scale == null)
			{
				// A missing matrix is treated as identity so the product below stays defined.
				scale = Matrix.CreateIdentity();
			}
			// Like SetMatrixState, this calls PropagateChange, so a cached structure
			// region is rebuilt with the new transform.
			scale *= matrix;
			PropagateChange();
		}

		protected override void PropagateChange()
		{
			// Both cached regions are cleared first, so GetStructure recomputes on its next call.
			cachedPath = null;
			cachedOutline = null;
			base.PropagateChange();
		}

		public override ConvexGeometry.ConvexPolygon GetStructure()
		{
			if (cachedPath != null)
			{
				return cachedPath;
			}
			ConvexGeometry.ConvexPolygon region = GetFormState();
			cachedPath = region;
			return region;
		}

		public override Rectangle2 GetRootInfo()
		{
			// Bounds of the cached region, so repeated calls do not rebuild the polygon.
			return GetStructure().Bounds();
		}

		public Matrix GetMatrixState()
		{
			return scale;
		}

		public void SetMatrixState(Matrix matrix)
		{
			scale = matrix;
			PropagateChange();
		}

		public virtual ElementGraphicsState GetAnnotationState()
		{
			return shading;
		}

		public NodeSet GetClipState()
		{
			return fillStyle;
		}

		public void SetClipState(NodeSet clip)
		{
			// Only the field changes; unlike SetMatrixState, the cached region is kept.
			fillStyle = clip;
		}

		internal override void BuildChildren(ConvexGeometry.ConvexPolygon region, PdfContentSet.ContentNodeCollection nodes, Selection.SelectionMode mode, Filtering.IFilterMatcher filter, IntMatching.IIntMatcher matcher, bool recurse, bool includeAll)
		{
			// Shapes whose freshly computed region misses the query region are skipped before the
			// filter or handle creation runs.
			if (!region.Intersects(GetFormState()))
			{
				return;
			}
			if (filter != null && !filter.Matches(this))
			{
				return;
			}
			ObjectWrappers.ObjectWrapper handle = CreateHandleAt(region, nodes, matcher, mode);
			// CreateHandleAt returns null when the selection mode rejects the shape, and nothing
			// is added then.
			if (handle != null)
			{
				nodes.AddItem(handle);
			}
		}

		public override bool HasResources()
		{
			return true;
		}

		public virtual bool HasFont()
		{
			return true;
		}

		public virtual bool HasColor()
		{
			return false;
		}

		public virtual bool HasPath()
		{
			return false;
		}

		public virtual bool HasStructureElement()
		{
			return false;
		}

		public virtual bool HasText()
		{
			return false;
		}

		public virtual bool HasShading()
		{
			return false;
		}

		public virtual bool HasForm()
		{
			return false;
		}

		/// <summary>
		/// True for a path shape, whose GetPathState then returns it.
		/// </summary>
		public virtual bool IsGraphic()
		{
			return false;
		}

		public ShapeElement GetFontState()
		{
			// Each Get*State method casts this object and throws InvalidCastException when it is
			// not of the requested type.
			return (ShapeElement)this;
		}

		public FormattedTexts.FormattedText GetColorState()
		{
			return (FormattedTexts.FormattedText)this;
		}

		public PathShape GetPathState()
		{
			return (PathShape)this;
		}

		public Annotation GetImageState()
		{
			return (Annotation)this;
		}

		public StructureElementWrapper GetStructureElementState()
		{
			return (StructureElementWrapper)this;
		}

		public ShadedShape GetShadingState()
		{
			return (ShadedShape)this;
		}
	}
}
