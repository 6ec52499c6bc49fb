/*
 * QuadTreeBranch is an internal node of a quadtree. Subdivide splits its bounds into four equal
 * quadrants, recursing until a half-size drops below the minimum, and ends in ItemSet leaves. Add,
 * Remove and Render forward to each child whose bounds intersect the node's or shape's bounding
 * rectangle. A node that straddles quadrant borders is therefore held in several leaves.
 */
namespace Rendering.Quadrants
{
    using System;
    using System.Collections.Generic;
    using Rendering.Trees;
    using Editing;
    using Geometry6;
    using Model;
    internal class QuadTreeBranch : QuadTreeNode
    {
        /// <summary>
        /// Always four slots, in the order top-left, right of it, below it, diagonal. They stay
        /// null until Subdivide runs, so Subdivide must be called before Render, Add or Remove.
        /// </summary>
        private readonly QuadTreeNode[] children;
        public QuadTreeBranch(Rectangle2 bounds)
            : base(bounds)
        {
            this.children = new QuadTreeNode[4];
        }
        public void Subdivide(System.Double minSize)
        {
            // Worked example: bounds of 100×100 with minSize 30 give halves of 50, so four
            // branches are made. Each of those halves to 25, which is below 30, so it gets four
            // 25×25 ItemSet leaves, sixteen leaves in all.
            System.Double halfWidth = this.bounds.Width / 2;
            System.Double halfHeight = this.bounds.Height / 2;
            Rectangle2 first = new Rectangle2(this.bounds.GetTopLeft(), halfWidth, halfHeight);
            Rectangle2 second = new Rectangle2(new Geometry4.Point2(this.bounds.GetTopLeft().X + halfWidth, this.bounds.GetTopLeft().Y), halfWidth, halfHeight);
            Rectangle2 third = new Rectangle2(new Geometry4.Point2(this.bounds.GetTopLeft().X, this.bounds.GetTopLeft().Y + halfHeight), halfWidth, halfHeight);
            Rectangle2 fourth = new Rectangle2(new Geometry4.Point2(this.bounds.GetTopLeft().X + halfWidth, this.bounds.GetTopLeft().Y + halfHeight), halfWidth, halfHeight);
            // The recursion stops only when a half-size falls below minSize, so minSize has to be
            // positive for it to end.
            System.Boolean isSmallest = halfWidth < minSize || halfHeight < minSize;
            if (isSmallest)
            {
                this.children[0] = new ItemSet(first);
                this.children[1] = new ItemSet(second);
                this.children[2] = new ItemSet(third);
                this.children[3] = new ItemSet(fourth);
                return;
            }
            this.children[0] = new QuadTreeBranch(first);
            this.children[1] = new QuadTreeBranch(second);
            this.children[2] = new QuadTreeBranch(third);
            this.children[3] = new QuadTreeBranch(fourth);
            ((QuadTreeBranch)this.children[0]).Subdivide(minSize);
            ((QuadTreeBranch)this.children[1]).Subdivide(minSize);
            ((QuadTreeBranch)this.children[2]).Subdivide(minSize);
            ((QuadTreeBranch)this.children[3]).Subdivide(minSize);
        }
        public override void Render(ConvexGeometry.ConvexPolygon shape, Selection.SelectionMode context, Dictionary<ContentNode, System.Object> rendered)
        {
            // Only quadrants that the shape's bounding rectangle touches are visited. All visited
            // children share the same rendered dictionary.
            Rectangle2 shapeBounds = shape.Bounds();
            if (shapeBounds.IntersectsWith(this.children[0].GetBounds()))
            {
                this.children[0].Render(shape, context, rendered);
            }
            if (shapeBounds.IntersectsWith(this.children[1].GetBounds()))
            {
                this.children[1].Render(shape, context, rendered);
            }
            if (shapeBounds.IntersectsWith(this.children[2].GetBounds()))
            {
                this.children[2].Render(shape, context, rendered);
            }
            if (shapeBounds.IntersectsWith(this.children[3].GetBounds()))
            {
                this.children[3].Render(shape, context, rendered);
            }
        }
        public override void Add(ContentNode node)
        {
            Rectangle2 nodeBounds = node.GetStructure().Bounds();
            // A node with no bounds is silently not indexed.
            if (nodeBounds == null)
            {
                return;
            }
            // The tests are not exclusive: a node overlapping two quadrants is added to both.
            if (nodeBounds.IntersectsWith(this.children[0].GetBounds()))
            {
                this.children[0].Add(node);
            }
            if (nodeBounds.IntersectsWith(this.children[1].GetBounds()))
            {
                this.children[1].Add(node);
            }
            if (nodeBounds.IntersectsWith(this.children[2].GetBounds()))
            {
                this.children[2].Add(node);
            }
            if (nodeBounds.IntersectsWith(this.children[3].GetBounds()))
            {
                this.children[3].Add(node);
            }
        }
        public override void Remove(ContentNode node)
        {
            // Remove repeats Add's intersection tests, so it finds only the leaves that match the
            // node's current bounds. If the structure moved after Add, some leaves may not be
            // reached.
            Rectangle2 nodeBounds = node.GetStructure().Bounds();
            if (nodeBounds == null)
            {
                return;
            }
            if (nodeBounds.IntersectsWith(this.children[0].GetBounds()))
            {
                this.children[0].Remove(node);
            }
            if (nodeBounds.IntersectsWith(this.children[1].GetBounds()))
            {
                this.children[1].Remove(node);
            }
            if (nodeBounds.IntersectsWith(this.children[2].GetBounds()))
            {
                this.children[2].Remove(node);
            }
            if (nodeBounds.IntersectsWith(this.children[3].GetBounds()))
            {
                this.children[3].Remove(node);
            }
        }
    }
}
