namespace Spatial
{
    using System;
    using System.Runtime.CompilerServices;
    using Point3D;
    using Point;
    using Handle;
    using Curve;
    using Point4D;
    using Line;
    using Collection;
    using MultiLine;
    using Polygon;
    using Elements.Parameters;

    /// <summary>
    /// Base of every page-position target. Each subclass wraps one element type and is cached on
    /// that element's tag, so one element maps to exactly one target.
    /// </summary>
    internal abstract class Geometry7 : Asn1Core.Asn1Element
    {
        /// <summary>
        /// Tests run in a fixed order and the first match wins. An element that matches none of
        /// them throws rather than returning null.
        /// </summary>
        public static Geometry7 Read(ParameterElement a)
        {
            if (a.IsXyz())
            {
                return Point3DGeometry.GetOrCreate((PaddedPageElements.PaddedElement) a);
            }
            if (a.IsFit())
            {
                return PointGeometry.GetOrCreate((Elements.Page.PageElement) a);
            }
            if (a.IsFitH())
            {
                return LineGeometry.GetOrCreate((Elements.Threshold.ThresholdElement) a);
            }
            if (a.IsFitV())
            {
                return MultiLineGeometry.GetOrCreate((IndentedPageElements.IndentElement) a);
            }
            if (a.IsFitR())
            {
                return Point4DGeometry.GetOrCreate((BoxedPageElements.BoxElement) a);
            }
            if (a.IsFitB())
            {
                return PolygonGeometry.GetOrCreate((Elements.Item.ItemElement) a);
            }
            if (a.IsFitBH())
            {
                return CurveGeometry.GetOrCreate((Elements.Numeric.NumericElement) a);
            }
            if (a.IsFitBV())
            {
                return CollectionGeometry.GetOrCreate((Elements.Range.RangeElement) a);
            }
            throw new Exception(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(51116), a.Type.Value.Name, HeapHolder.Instance));
        }

        /// <summary>
        /// Returns null when the wrapped element names no page. Otherwise the page is wrapped
        /// against the given document.
        /// </summary>
        public PdfPageTree.PdfPage FindFeature(PdfDocuments2.PdfDocument a)
        {
            var page = this.Context().Page;
            if (page == null)
            {
                return null;
            }
            return PdfPageTree.PdfPage.Wrap(page, a);
        }

        protected Geometry7(ParameterElement a)
            : base(a)
        {
        }

        [SpecialName]
        public ParameterElement Context()
            => (ParameterElement) this.GetSource();

        public override ShapeTypes.ShapeType Type
        {
            get => ShapeTypes.ShapeType.Geometry;
        }

        [SpecialName]
        public abstract GeometryKinds.GeometryKind Kind();
    }
}
