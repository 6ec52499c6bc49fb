/*
 * Defines the abstract base for annotations in a container tree: each holds a structure node and
 * an optional parent container, subclasses supply appearance, bounds and drawing, and the flag
 * queries default to false (IsVisible to true) until overridden. CreateAppearance runs Draw into a
 * fresh HitCollection, and GetFirstChild builds on that result. The As* helpers reinterpret the
 * same object as another type, and the tree walks (IsAncestorOf, GetDepth, UpdateParents) use
 * either the parent link or the container's kids.
 */
using System;
using App.Rendering.Elements;
using App.Rendering.Shapes;
using ContainerModels;
using Model.Symbols;
using PolygonGeometry;
using Shapes;
using StructTreeNodes;

namespace Annotations {
    internal abstract class Annotation {
        private Container parent;

        private StructTreeNode node;

        public abstract Polygon GetAppearance();

        public abstract BoundingBox GetRectangle();

        internal abstract void Draw(HitCollection hits, HitFilter filter, HitTestContext context, bool flag);

        internal abstract void DrawWithFlags(Polygon area, HitCollection hits, HitTestMode mode, HitFilter filter, HitTestContext context, bool firstFlag, bool secondFlag);

        protected Annotation(StructTreeNode node) {
            SetNode(node);
        }

        /// <summary>
        /// Passes no filter and no context, so a subclass Draw that treats a null filter as
        /// match-all reports every hit; the collection is seeded with this annotation's node.
        /// </summary>
        public HitResult CreateAppearance() {
            HitCollection hits = new HitCollection(GetNode());
            Draw(hits, null, null, false);
            return hits.GetResult();
        }

        public virtual bool IsVisible() {
            return true;
        }

        public virtual bool HasKids() {
            return false;
        }

        public virtual bool IsLocked() {
            return false;
        }

        public virtual bool HasStructElement() {
            return false;
        }

        public virtual bool IsPrinted() {
            return false;
        }

        public virtual bool IsNoRotate() {
            return false;
        }

        public virtual bool IsNoView() {
            return false;
        }

        public virtual bool IsSelectable() {
            return false;
        }

        public virtual bool IsHidden() {
            return false;
        }

        public virtual bool IsRequired() {
            return false;
        }

        public virtual bool IsMultiline() {
            return false;
        }

        /// <summary>
        /// Each As* method is a plain cast through object, so it throws InvalidCastException when
        /// the runtime type does not derive from or implement the target type.
        /// </summary>
        public Container AsObject() {
            return (Container)(object)this;
        }

        public ShapeBase AsAppearanceHost() {
            return (ShapeBase)(object)this;
        }

        public NamedElement AsNamedElement() {
            return (NamedElement)(object)this;
        }

        public NamedSymbol AsFormField() {
            return (NamedSymbol)(object)this;
        }

        public MarkupElement AsMarkup() {
            return (MarkupElement)(object)this;
        }

        public ITextItem AsElement() {
            return (ITextItem)(object)this;
        }

        public PathAnnotation AsAnnotationPart() {
            return (PathAnnotation)(object)this;
        }

        public ContentSource AsContentSource() {
            return (ContentSource)(object)this;
        }

        public BorderHost AsBorderHost() {
            return (BorderHost)(object)this;
        }

        public ShadedShape AsNamedObject() {
            return (ShadedShape)(object)this;
        }

        public Container GetParent() {
            return parent;
        }

        internal void SetParent(Container parent) {
            this.parent = parent;
        }

        public StructTreeNode GetNode() {
            return node;
        }

        private void SetNode(StructTreeNode node) {
            this.node = node;
        }

        /// <summary>
        /// Searches the whole subtree of this annotation recursively, so deep nesting means
        /// deep recursion.
        /// </summary>
        public bool IsAncestorOf(Annotation other) {
            if (!HasKids()) {
                return false;
            }
            // The HasKids check above keeps the cast in AsObject from running on annotations that
            // report no kids.
            foreach (Annotation kid in AsObject()) {
                if (kid == other) {
                    return true;
                }
                if (kid.IsAncestorOf(other)) {
                    return true;
                }
            }
            return false;
        }

        public int GetDepth() {
            int depth = 0;
            Annotation current = this;
            // Adds each level's one-based index within its container: at index 2 under P, with P
            // at index 0 under a parentless root, the sum is (2+1)+(0+1) = 4, returned as 3; an
            // annotation with no parent returns -1.
            for (Container container = GetParent(); container != null; container = container.GetParent()) {
                depth += container.IndexOf(current) + 1;
                current = container;
            }
            return depth - 1;
        }

        protected virtual void UpdateParents() {
            // Forwards the call upward, so it climbs the chain until it reaches a container with
            // no parent.
            if (GetParent() != null) {
                GetParent().UpdateParents();
            }
        }

        public Annotation GetFirstChild() {
            // Draws a full appearance just to read its first annotation, so each call pays for a
            // complete Draw pass.
            return CreateAppearance().GetAnnotations().GetAt(0);
        }

        public int? StructParents {
            get {
                return GetNode().StructParents;
            }
        }
    }
}
