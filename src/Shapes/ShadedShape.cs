/*
 * A shape filled by a shading resource, whose region comes from the resource's bounds together
 * with the shape matrix, or is an unbounded polygon when the resource has no bounds. The selection
 * mode then decides whether that region yields a handle.
 */
using System;
using Pdf.Shading;

namespace Shapes
{
	internal class ShadedShape : Elements2.ShapeBase
	{
		private readonly ShadingResource shadingSource;

		public override ConvexGeometry.ConvexPolygon GetFormState()
		{
			if (Shading.GetBounds() != null)
			{
				// The PDF bounds are converted to a Rectangle2 and a polygon, then given the
				// shape's matrix through ExportTo.
				ConvexGeometry.ConvexPolygon region = new ConvexGeometry.ConvexPolygon(new Geometry6.Rectangle2(Shading.GetBounds()));
				region.ExportTo(scale);
				return region;
			}
			return ConvexGeometry.ConvexPolygon.Unbounded();
		}

		public ShadingResource Shading
		{
			get{return shadingSource;}
		}

		internal override ObjectWrappers.ObjectWrapper CreateHandleAt(ConvexGeometry.ConvexPolygon region, PdfContentSet.ContentNodeCollection nodes, IntMatching.IIntMatcher matcher, Selection.SelectionMode mode)
		{
			// Each handle covers the shape's whole cached region, not the query region; modes
			// other than these three yield null.
			if (mode == Selection.SelectionMode.All)
			{
				return new Interaction.ShapeHandle(this, GetStructure());
			}
			if (mode == Selection.SelectionMode.Contained && region.ContainsAllVertices(GetStructure()))
			{
				return new Interaction.ShapeHandle(this, GetStructure());
			}
			if (mode == Selection.SelectionMode.Overlapping && region.OverlapsSignificantly(GetStructure()))
			{
				return new Interaction.ShapeHandle(this, GetStructure());
			}
			return null;
		}

		internal override void BuildInto(PdfContentSet.ContentNodeCollection nodes, Filtering.IFilterMatcher filter, IntMatching.IIntMatcher matcher, bool flag)
		{
			// A null filter accepts the shape; the matcher and flag are not consulted.
			if (filter == null || filter.Matches(this))
			{
				nodes.AddItem(new Interaction.ShapeHandle(this, GetStructure()));
			}
		}

		public ShadedShape(ParentTrees.ConstraintHost context, Geometry.Matrices.Matrix matrix, NodeSets.NodeSet clip, App.Rendering.State.ElementGraphicsState state, ShadingResource bounds) : base(context, matrix, clip, state)
		{
			// The base constructor checks run first, so a null matrix, clip or state is reported
			// before a null shading resource.
			shadingSource = (bounds ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364845143)));
		}

		public override bool HasText()
		{
			return true;
		}
	}
}
