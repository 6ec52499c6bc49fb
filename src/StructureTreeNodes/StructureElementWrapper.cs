/*
 * Wraps a displayable shape that must carry a resources object, and lets selection and copying
 * work on it through ElementCopyCommand. Its outline is a unit square mapped through the scale,
 * cached after the first call. Both selection and collection wrap this node and its structure
 * polygon in an ElementCopyCommand. On Detach the command removes the node from its parent. On
 * Copy it builds a new wrapper from cloned states. On ReplaceChildren it hands back the same node.
 */
using System;
using ResourceContentStates;
using ContentState;
using Elements2;
using Filtering;
using Geometry6;
using IntMatching;
using PdfContentSet;
using ContentNodeLists;
using Selection;
using StructureTreeNodes;

namespace StructureTreeNodes
{
    internal class StructureElementWrapper : ShapeBase, IResourceOwner, IContentStateSource
    {
        /// <summary>
        /// This is never null, because the constructor and SetResources both throw
        /// NullReferenceException on null.
        /// </summary>
        private PdfWrappers.ObjectWrapper resources;

        public StructureElementWrapper(ParentTrees.ConstraintHost a, Geometry.Matrices.Matrix b, NodeSets.NodeSet c, App.Rendering.State.ElementGraphicsState d, PdfWrappers.ObjectWrapper e)
           : base(a, b, c, d)
        {
            this.resources = e ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114457448));
        }

        public PdfWrappers.ObjectWrapper GetResources()
        {
            return this.resources;
        }

        public void SetResources(PdfWrappers.ObjectWrapper a)
        {
            this.resources = a ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252938435));
        }

        public override ConvexGeometry.ConvexPolygon GetFormState()
        {
            // Once cachedOutline is set it is returned as is, so the scale is applied only on the
            // first call and a later scale change is not reflected.
            ConvexGeometry.ConvexPolygon outline = this.cachedOutline;
            if (outline != null)
            {
                return outline;
            }
            // The unit square is mapped through the scale by ExportTo before it is cached.
            ConvexGeometry.ConvexPolygon polygon = new ConvexGeometry.ConvexPolygon(new Rectangle2(0d, 0d, 1d, 1d));
            polygon.ExportTo(this.scale);
            this.cachedOutline = polygon;
            return polygon;
        }

        /// <summary>
        /// Shrink always yields a command. Auto needs region a to contain every vertex of the
        /// structure, and Element needs a significant overlap with it. Any other mode, or a failed
        /// test, returns null.
        /// </summary>
        internal override ObjectWrappers.ObjectWrapper CreateHandleAt(ConvexGeometry.ConvexPolygon a, ContentNodeCollection b, IIntMatcher c, SelectionMode d)
        {
            if (d == SelectionMode.Shrink)
            {
                return new ElementTransferCommands.ElementCopyCommand(this, this.GetStructure());
            }
            if (d == SelectionMode.Auto && a.ContainsAllVertices(this.GetStructure()))
            {
                return new ElementTransferCommands.ElementCopyCommand(this, this.GetStructure());
            }
            if (d == SelectionMode.Element && a.OverlapsSignificantly(this.GetStructure()))
            {
                return new ElementTransferCommands.ElementCopyCommand(this, this.GetStructure());
            }
            return null;
        }

        internal override void BuildInto(ContentNodeCollection a, IFilterMatcher b, IIntMatcher c, bool d)
        {
            // A null filter accepts this node; otherwise the node is added only when the filter
            // matches it.
            if (b == null || b.Matches(this)) {
                a.AddItem(new ElementTransferCommands.ElementCopyCommand(this, this.GetStructure()));
            }
        }

        /// <summary>
        /// Reports shading for every instance, whatever its resources hold.
        /// </summary>
        public override bool HasShading()
        {
            return true;
        }
    }
}

namespace ElementTransferCommands
{
    internal class ElementCopyCommand : ObjectWrappers.ObjectWrapper
    {
        /// <summary>
        /// Records the node and a one-entry filter list that holds the structure polygon as its
        /// resource state.
        /// </summary>
        internal ElementCopyCommand(StructureElementWrapper a, ConvexGeometry.ConvexPolygon b)
        {
            SetContentNode(a);
            FilterCollections.FilterList regions = new FilterCollections.FilterList();
            regions.Add(b);
            this.SetResourceState(regions);
        }

        public override ContentNodeList Detach()
        {
            // The node is removed from its parent first, so it must still have a parent, and is
            // then returned alone in a new list.
            this.GetContentNode().GetParent().Remove(this.GetContentNode());
            ContentNodeList nodes = new ContentNodeList();
            nodes.Add(this.GetContentNode());
            return nodes;
        }

        public override ContentNodeList Copy()
        {
            ContentNodeList nodes = new ContentNodeList();
            // The cast requires the node's displayable form to be a StructureElementWrapper. The
            // copy clones the matrix, clip (deeply) and annotation states, but passes
            // GetResources() on without cloning it.
            StructureElementWrapper source = (StructureElementWrapper)this.GetContentNode().AsDisplayable();
            nodes.Add(new StructureElementWrapper(source.GetContext(), source.GetMatrixState().Clone(), source.GetClipState().CloneDeep(), source.GetAnnotationState().Clone(), source.GetResources()));
            return nodes;
        }

        public override ContentNodeList ReplaceChildren(ContentNodeList a, ContentNodeList b)
        {
            // Adds this command's node to b and also returns it alone in a new list.
            b.Add(this.GetContentNode());
            ContentNodeList nodes = new ContentNodeList();
            nodes.Add(this.GetContentNode());
            return nodes;
        }

        /// <summary>
        /// The command exposes empty text and reports itself as transparent in every case.
        /// </summary>
        public override string UnicodeText => "";

        public override bool IsTransparent()
        {
            return true;
        }
    }
}
