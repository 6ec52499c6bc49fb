namespace Curve
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class CurveGeometry : Geometry7
    {
        /// <summary>
        /// Reuses the wrapper stored in the element's tag and creates one only when the tag is
        /// null.
        /// </summary>
        public static CurveGeometry GetOrCreate(ExplicitDestinations.FitBHDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new CurveGeometry(a));
            }
            return (CurveGeometry) a.GetTag();
        }

        /// <summary>
        /// b may be null and is passed to the element unchanged. The returned wrapper is the one
        /// cached on the new element.
        /// </summary>
        public static CurveGeometry FromFeature(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitBHDestination item = ExplicitDestinations.FitBHDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (CurveGeometry) item.GetTag();
        }

        private CurveGeometry(ExplicitDestinations.FitBHDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Curve;
        }
    }
}
