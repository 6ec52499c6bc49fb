/*
 * Wraps one shape element as a selection handle and records the shape's polygon, in a one-item
 * FilterList, as the handle's resource state. Detach takes the shape out of its parent. Copy
 * builds an independent shape from cloned state. ReplaceChildren moves the shape itself into the
 * target list.
 */
using System.Runtime.CompilerServices;
using FilterCollections;
using ContentNodeLists;
using Runtime;
using Shapes3;
using ToggleFlags;
using ObjectWrappers;

namespace ShapeSnapshots
{
	internal class ShapeSnapshot : ObjectWrapper
	{
		internal ShapeSnapshot(ShapeElement a, ConvexGeometry.ConvexPolygon b)
		{
			StartupController.Initialize();
			SetContentNode(a);
			FilterList filterList = new FilterList();
			filterList.Add(b);
			SetResourceState(filterList);
		}

		public override ContentNodeList Detach()
		{
			// The node is removed from its parent before being returned, so the caller receives a
			// node that has no parent.
			GetContentNode().GetParent().Remove(GetContentNode());
			ContentNodeList list = new ContentNodeList();
			list.Add(GetContentNode());
			return list;
		}

		public override ContentNodeList Copy()
		{
			ContentNodeList list = new ContentNodeList();
			ShapeElement shape = GetContentNode().AsDisplayable().GetFontState();
			// Matrix, clip and annotation state are cloned, and the clip is cloned deeply. The
			// context and the form XObject are passed on unchanged, so the copy refers to the same
			// form instance as the original.
			list.Add(new ShapeElement(shape.GetContext(), shape.GetMatrixState().Clone(), shape.GetClipState().CloneDeep(), (ToggleState)shape.GetAnnotationState().Clone(), shape.GetRenderer()));
			return list;
		}

		public override ContentNodeList ReplaceChildren(ContentNodeList a, ContentNodeList b)
		{
			// Appends the wrapped shape to b and returns it. Argument a is not read.
			b.Add(GetContentNode());
			ContentNodeList list = new ContentNodeList();
			list.Add(GetContentNode());
			return list;
		}

		public override string UnicodeText => "";

		[SpecialName]
		public override bool HasOwnState()
		{
			return true;
		}
	}
}
