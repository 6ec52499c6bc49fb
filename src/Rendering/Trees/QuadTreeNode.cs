/*
 * QuadTreeNode is the abstract base for quadtree nodes. It holds a node's bounds and declares the
 * render, add and remove operations that branches and leaves implement.
 */
namespace Rendering.Trees
{
    using System;
    using System.Collections.Generic;
    internal abstract class QuadTreeNode
    {
        /// <summary>
        /// Branches test these bounds to decide which children to visit.
        /// </summary>
        protected Geometry6.Rectangle2 bounds;
        public abstract void Render(ConvexGeometry.ConvexPolygon shape, Selection.SelectionMode context, Dictionary<Model.ContentNode, System.Object> rendered);
        public abstract void Add(Model.ContentNode node);
        public abstract void Remove(Model.ContentNode node);
        protected QuadTreeNode(Geometry6.Rectangle2 bounds)
        {
            this.bounds = bounds;
        }
        public Geometry6.Rectangle2 GetBounds()
        {
            return this.bounds;
        }
    }
}
