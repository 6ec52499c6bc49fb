/*
 * A quad-tree node that keeps content nodes in a linked list and reports all of them on render,
 * ignoring the region and mode.
 */
using System.Collections.Generic;

namespace Editing
{
	internal class ItemSet : Rendering.Trees.QuadTreeNode
	{
		private readonly LinkedList<Model.ContentNode> items;

		public ItemSet(Geometry6.Rectangle2 bounds) : base(bounds)
		{
			items = new LinkedList<Model.ContentNode>();
		}

		public override void Add(Model.ContentNode node)
		{
			items.AddLast(node);
		}

		public override void Remove(Model.ContentNode node)
		{
			items.Remove(node);
		}

		public override void Render(ConvexGeometry.ConvexPolygon region, Selection.SelectionMode mode, Dictionary<Model.ContentNode, object> result)
		{
			foreach (Model.ContentNode item in items)
			{
				// Dictionary.Add throws on a duplicate key, so items already reported are skipped.
				if (!result.ContainsKey(item))
				{
					result.Add(item, null);
				}
			}
		}
	}
}
