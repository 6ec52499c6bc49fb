/*
 * Represents a path-shaped annotation whose outline is the path's bounding box, widened by half
 * the line width in stroking modes, passed through the transform, then cached. Its display mode,
 * read from the owner as a ModeSetting, also decides visibility and whether hit tests can succeed.
 */
using System;
using App.Rendering;
using App.Rendering.Shapes;
using ContentGroups;
using Localization;
using PolygonGeometry;
using StructTreeNodes;

namespace Shapes {
    internal class PathAnnotation : ShapeBase {
        private PathData path;

        public PathAnnotation(StructTreeNode node, AffineMatrix matrix, ContentGroup content, ModeSetting setting, PathData path)
            : base(node, matrix, content, setting) {
            // A null path is refused here and in the Path setter, so BuildGeometry can read it
            // without a check.
            if (path == null) {
                throw new NullReferenceException(StringResources.Get(32316));
            }
            this.path = path;
        }

        public override Polygon BuildGeometry() {
            if (cachedOutline != null) {
                return cachedOutline;
            }
            BoundingBox bounds = path.GetBounds();
            // The empty result for missing bounds is not cached, so later calls ask the path
            // again.
            if (bounds == null) {
                return Polygon.Empty();
            }
            Polygon outline;
            if (GetFlags().Mode() == DisplayMode.Stroke || GetFlags().Mode() == DisplayMode.EvenOddFillStroke || GetFlags().Mode() == DisplayMode.FillStroke) {
                // For example, line width 2 turns left 10 and right 20 into 9 and 21; top grows
                // and bottom shrinks, which widens the box outward when top is the larger value.
                double halfWidth = GetFlags().GetLineWidth() / 2d;
                bounds.SetLeft(bounds.GetLeft() - halfWidth);
                bounds.SetRight(bounds.GetRight() + halfWidth);
                bounds.SetTop(bounds.GetTop() + halfWidth);
                bounds.SetBottom(bounds.GetBottom() - halfWidth);
            }
            outline = new Polygon(bounds);
            if (transform != null) {
                outline.WriteTo(transform);
            }
            cachedOutline = outline;
            return outline;
        }

        public override bool IsVisible() {
            return GetFlags().Mode() != DisplayMode.None;
        }

        public ModeSetting GetFlags() {
            return (ModeSetting)(object)owner;
        }

        public PathData Path {
            get {
                return path;
            }
            set {
                if (value == null) {
                    throw new NullReferenceException(StringResources.Get(32344));
                }
                path = value;
            }
        }

        internal override HitResult HitTest(Polygon area, HitCollection hits, HitTestContext context, HitTestMode mode) {
            if (GetFlags().Mode() == DisplayMode.None) {
                return null;
            }
            // Any mode hits unconditionally; Inside needs the area to enclose the appearance and
            // Overlap needs a large overlap, otherwise the result is null.
            if (mode == HitTestMode.Any) {
                return new AnnotationHit(this, GetAppearance());
            }
            if (mode == HitTestMode.Inside && area.Encloses(GetAppearance())) {
                return new AnnotationHit(this, GetAppearance());
            }
            if (mode == HitTestMode.Overlap && area.HasLargeOverlapWith(GetAppearance())) {
                return new AnnotationHit(this, GetAppearance());
            }
            return null;
        }

        internal override void Draw(HitCollection hits, HitFilter filter, HitTestContext context, bool flag) {
            // A null filter accepts every path, which is how CreateAppearance in the base class
            // collects it.
            if (filter == null || filter.Matches(this)) {
                hits.Add(new AnnotationHit(this, GetAppearance()));
            }
        }

        public override bool IsSelectable() {
            return true;
        }
    }
}
