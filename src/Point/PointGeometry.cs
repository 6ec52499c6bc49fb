namespace Point
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class PointGeometry : Geometry7
    {
        /// <summary>
        /// The tag caches the wrapper, so repeated reads of one element return the same instance.
        /// If the tag holds some other type, the cast throws.
        /// </summary>
        public static PointGeometry GetOrCreate(ExplicitDestinations.FitDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new PointGeometry(a));
            }
            return (PointGeometry) a.GetTag();
        }

        /// <summary>
        /// Builds a new element for the page. GetOrCreate already sets the tag, so setting it again
        /// leaves the same instance in place.
        /// </summary>
        public static PointGeometry FromFeature(PdfPageTree.PdfPage a)
        {
            ExplicitDestinations.FitDestination item = ExplicitDestinations.FitDestination.Create(a.GetPageContent());
            item.SetTag(GetOrCreate(item));
            return (PointGeometry) item.GetTag();
        }

        private PointGeometry(ExplicitDestinations.FitDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Point;
        }
    }
}
