/*
 * A content item's geometry, visibility, artifact status, fill and stroke state, structure owner
 * and depth, plus access to its children and current node.
 */
namespace StructureNodes
{
	internal interface ContentItem
	{
		ConvexGeometry.ConvexPolygon GetBounds();

		Geometry6.Rectangle2 GetBoundingBox();

		bool IsVisibleContent();

		bool IsArtifact();

		PdfTextLayout.ContentContainer GetFillState();

		Elements2.ShapeBase GetParentNode();

		PdfTextLayout.ContentContainer GetStrokeState();

		ParentTrees.ConstraintHost GetStructureNode();

		int GetDepth();

		int? StructParents { get; }

		ObjectWrappers.ObjectWrapper GetChildren();

		bool ContainsItem(Model.ContentNode node);

		Model.ContentNode GetCurrent();
	}
}
