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
    using ExplicitDestinations;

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
        public static Geometry7 Read(ExplicitDestination a)
        {
            if (a.IsXyz())
            {
                return Point3DGeometry.GetOrCreate((ExplicitDestinations.XyzDestination) a);
            }
            if (a.IsFit())
            {
                return PointGeometry.GetOrCreate((ExplicitDestinations.FitDestination) a);
            }
            if (a.IsFitH())
            {
                return LineGeometry.GetOrCreate((ExplicitDestinations.FitHDestination) a);
            }
            if (a.IsFitV())
            {
                return MultiLineGeometry.GetOrCreate((ExplicitDestinations.FitVDestination) a);
            }
            if (a.IsFitR())
            {
                return Point4DGeometry.GetOrCreate((ExplicitDestinations.FitRDestination) a);
            }
            if (a.IsFitB())
            {
                return PolygonGeometry.GetOrCreate((ExplicitDestinations.FitBDestination) a);
            }
            if (a.IsFitBH())
            {
                return CurveGeometry.GetOrCreate((ExplicitDestinations.FitBHDestination) a);
            }
            if (a.IsFitBV())
            {
                return CollectionGeometry.GetOrCreate((ExplicitDestinations.FitBVDestination) a);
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

        protected Geometry7(ExplicitDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public ExplicitDestination Context()
            => (ExplicitDestination) this.GetSource();

        public override ShapeTypes.ShapeType Type
        {
            get => ShapeTypes.ShapeType.Geometry;
        }

        [SpecialName]
        public abstract GeometryKinds.GeometryKind Kind();
    }
}
