/*
 * A shape painted by a shading brush. Its geometry is a polygon built from the brush's bounding
 * box with the shape's transform passed to WriteTo, or the universe polygon when the brush has no
 * box. Hit testing and Draw both report the appearance cached by the base class, and the shape
 * always reports itself as hidden.
 */
using System;
using abLjYMomwUWOefcZ1gu;
using App.Rendering.Shapes;
using ContentGroups;
using DlxNWqo8Uh3tP7FUjkY;
using FPE0F9CMmbd6VXm0A1K;
using hk4yA9T7n9sckJt3dAP;
using jsUqAbCRkSv1PkmZKqs;
using NfZwSgCQ6kmNi2jmUqx;
using PolygonGeometry;
using RACoZA3fqnN47r3Zs8a;
using StructTreeNodes;
using uFgoHwJDJf3cDR2iEEu;
using x4PsI03pRT7KuwjUhre;
using z7NEJuCUNihFbk4rux9;

namespace App.Rendering.Elements
{
    internal class ShadedShape : ShapeBase
    {
        private readonly ShadingBrush shading;

        public ShadedShape(StructTreeNode source, AffineMatrix transform, ContentGroup fill, ElementBase owner, ShadingBrush mcsShading)
            : base(source, transform, fill, owner)
        {
            // Runs after the base constructor, which has already rejected a null transform, fill
            // or owner.
            if (mcsShading == null)
            {
                throw new NullReferenceException("urLmx0u0p0");
            }
            this.shading = mcsShading;
        }

        public override Polygon BuildGeometry()
        {
            if (this.shading.GetBoundingBox() != null)
            {
                Polygon polygon = new Polygon(new BoundingBox(this.shading.GetBoundingBox()));
                polygon.WriteTo(this.transform);
                return polygon;
            }
            // Without a bounding box the geometry is the universe polygon, not an empty one.
            return Polygon.Universe();
        }

        public ShadingBrush Shading
        {
            get
            {
                return this.shading;
            }
        }

        internal override HitResult HitTest(Polygon area, HitCollection hits, HitTestContext context, HitTestMode mode)
        {
            // Any mode always hits. Contained needs the area to enclose the appearance,
            // Overlapping needs HasLargeOverlapWith to hold, and every other mode returns null.
            if (mode == HitTestMode.Any)
            {
                return new HitResultItem(this, this.GetAppearance());
            }
            if (mode == HitTestMode.Contained && area.Encloses(this.GetAppearance()))
            {
                return new HitResultItem(this, this.GetAppearance());
            }
            if (mode == HitTestMode.Overlapping && area.HasLargeOverlapWith(this.GetAppearance()))
            {
                return new HitResultItem(this, this.GetAppearance());
            }
            return null;
        }

        internal override void Draw(HitCollection hits, HitFilter filter, HitTestContext context, bool onlyIfNotSet)
        {
            // A null filter accepts everything. Unlike DrawWithFlags in the base class, no
            // geometry test is made here.
            if (filter == null || filter.Accepts(this))
            {
                hits.Add(new HitResultItem(this, this.GetAppearance()));
            }
        }

        public override bool IsHidden()
        {
            return true;
        }
    }
}
