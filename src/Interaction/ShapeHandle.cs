/*
 * Selection handle wrapping a single shaded shape, with detach, copy and replace operations that
 * each return a one-element node list.
 */
using Shapes;
using ContentNodeLists;

namespace Interaction
{
	internal class ShapeHandle : ObjectWrappers.ObjectWrapper
	{
		public override ContentNodeList Detach()
		{
			// The node is unlinked from its parent and then returned on its own.
			GetContentNode().GetParent().Remove(GetContentNode());
			ContentNodeList obj = new ContentNodeList();
			obj.Add(GetContentNode());
			ContentNodeList result = obj;
			return result;
		}

		public override ContentNodeList Copy()
		{
			ContentNodeList copies = new ContentNodeList();
			ShadedShape shape = GetContentNode().AsDisplayable().GetShadingState();
			// Matrix, clip and graphics state are cloned, the clip deeply, but the shading
			// resource object is passed as is and so is shared with the original.
			copies.Add(new ShadedShape(shape.GetContext(), shape.GetMatrixState().Clone(), shape.GetClipState().CloneDeep(), shape.GetAnnotationState().Clone(), shape.Shading));
			return copies;
		}

		public override ContentNodeList ReplaceChildren(ContentNodeList source, ContentNodeList target)
		{
			// The source list is not read; the wrapped node is appended to target.
			target.Add(GetContentNode());
			ContentNodeList result = new ContentNodeList();
			result.Add(GetContentNode());
			return result;
		}

		internal ShapeHandle(ShadedShape shape, ConvexGeometry.ConvexPolygon region)
		{
			SetContentNode(shape);
			FilterCollections.FilterList regions = new FilterCollections.FilterList();
			regions.Add(region);
			SetResourceState(regions);
		}

		public override string UnicodeText
		{
			get{return "";}
		}

		public override bool HasOwnState()
		{
			return true;
		}
	}
}
