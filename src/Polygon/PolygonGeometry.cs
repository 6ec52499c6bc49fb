namespace Polygon
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class PolygonGeometry : Geometry7
    {
        /// <summary>
        /// The element's tag holds the cached wrapper, so each element gets only one instance.
        /// </summary>
        public static PolygonGeometry GetOrCreate(ExplicitDestinations.FitBDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new PolygonGeometry(a));
            }
            return (PolygonGeometry) a.GetTag();
        }

        /// <summary>
        /// A fresh item element is created for the page. Its tag ends up holding the wrapper that
        /// GetOrCreate made.
        /// </summary>
        public static PolygonGeometry FromFeature(PdfPageTree.PdfPage a)
        {
            ExplicitDestinations.FitBDestination item = ExplicitDestinations.FitBDestination.Create(a.GetPageContent());
            item.SetTag(GetOrCreate(item));
            return (PolygonGeometry) item.GetTag();
        }

        private PolygonGeometry(ExplicitDestinations.FitBDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Polygon;
        }
    }
}
