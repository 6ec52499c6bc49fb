/*
 * Abstract base for shapes that carry a transform, a fill group and an owning element, with
 * subclasses supplying the geometry. GetAppearance builds that geometry once and caches it, and
 * UpdateParents clears the cache. For that reason both transform setters call UpdateParents, so
 * the cached polygon and bounds follow the new transform. DrawWithFlags is the hit-testing entry
 * point: it checks overlap, then the filter, then defers to the subclass's HitTest and adds any
 * result to the collection.
 */
using System;
using abLjYMomwUWOefcZ1gu;
using Annotations;
using ContentGroups;
using DlxNWqo8Uh3tP7FUjkY;
using FPE0F9CMmbd6VXm0A1K;
using hk4yA9T7n9sckJt3dAP;
using NfZwSgCQ6kmNi2jmUqx;
using PolygonGeometry;
using RACoZA3fqnN47r3Zs8a;
using StructTreeNodes;
using x4PsI03pRT7KuwjUhre;
using z7NEJuCUNihFbk4rux9;

namespace App.Rendering.Shapes
{
    internal abstract class ShapeBase : Annotation
    {
        /// <summary>
        /// Built geometry that GetAppearance reuses until UpdateParents clears it.
        /// </summary>
        protected Polygon cachedGeometry;
        protected Polygon cachedOutline;
        protected AffineMatrix transform;
        protected ContentGroup fill;
        protected ElementBase owner;

        public abstract Polygon BuildGeometry();

        internal abstract HitResult HitTest(Polygon area, HitCollection hits, HitTestContext context, HitTestMode mode);

        /// <summary>
        /// All three are required. A null argument throws before any field is set, but only after
        /// the base constructor has already run.
        /// </summary>
        protected ShapeBase(StructTreeNode source, AffineMatrix transform, ContentGroup fill, ElementBase owner)
            : base(source)
        {
            if (transform == null)
            {
                throw new NullReferenceException("i7C06jcoHC");
            }
            if (fill == null)
            {
                throw new NullReferenceException("BzayHt0dxh");
            }
            if (owner == null)
            {
                throw new NullReferenceException("ncDk6gBOKD");
            }
            this.transform = transform;
            this.fill = fill;
            this.owner = owner;
        }

        /// <summary>
        /// Multiplies the given matrix on the right of the current transform; the geometry cache is
        /// then cleared.
        /// </summary>
        public virtual void AppendTransform(AffineMatrix matrix)
        {
            // The constructor rejects a null transform, but the Transform setter accepts one. So a
            // null is replaced with the identity before multiplying.
            if (this.transform == null)
            {
                this.transform = AffineMatrix.Identity();
            }
            this.transform *= matrix;
            this.UpdateParents();
        }

        protected override void UpdateParents()
        {
            // Both caches are cleared before the base update runs.
            this.cachedGeometry = null;
            this.cachedOutline = null;
            base.UpdateParents();
        }

        public override Polygon GetAppearance()
        {
            if (this.cachedGeometry != null)
            {
                return this.cachedGeometry;
            }
            // A null result leaves the cache empty, so BuildGeometry runs again on the next call.
            Polygon polygon = this.BuildGeometry();
            this.cachedGeometry = polygon;
            return polygon;
        }

        public override BoundingBox GetRectangle()
        {
            // Uses the cached appearance, so the bounds follow a transform change only after
            // UpdateParents has cleared the cache.
            return this.GetAppearance().Bounds();
        }

        public AffineMatrix Transform()
        {
            return this.transform;
        }

        public void Transform(AffineMatrix value)
        {
            this.transform = value;
            this.UpdateParents();
        }

        public virtual ElementBase Owner()
        {
            return this.owner;
        }

        public ContentGroup Fill()
        {
            return this.fill;
        }

        public void Fill(ContentGroup value)
        {
            // Unlike the transform setters, this does not clear the geometry caches.
            this.fill = value;
        }

        internal override void DrawWithFlags(Polygon area, HitCollection hits, HitTestMode mode, HitFilter filter, HitTestContext context, bool highContrast, bool drawContents)
        {
            // Uses a freshly built polygon instead of the cached appearance, so BuildGeometry runs
            // on every call.
            if (!area.Overlaps(this.BuildGeometry()))
            {
                return;
            }
            if (filter != null && !filter.Accepts(this))
            {
                return;
            }
            HitResult hitResult = this.HitTest(area, hits, context, mode);
            if (hitResult != null)
            {
                hits.Add(hitResult);
            }
        }

        public override bool IsLocked()
        {
            return true;
        }
    }
}
