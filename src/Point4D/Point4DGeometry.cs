namespace Point4D
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class Point4DGeometry : Geometry7
    {
        /// <summary>
        /// The wrapper is cached in the box element's tag, so every read of one element yields the
        /// same wrapper.
        /// </summary>
        public static Point4DGeometry GetOrCreate(ExplicitDestinations.FitRDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new Point4DGeometry(a));
            }
            return (Point4DGeometry) a.GetTag();
        }

        /// <summary>
        /// The four nullable values are passed in order to the box element, and a null is kept as
        /// null.
        /// </summary>
        public static Point4DGeometry FromFeature(PdfPageTree.PdfPage a, double? b, double? c, double? d, double? e)
        {
            ExplicitDestinations.FitRDestination item = ExplicitDestinations.FitRDestination.Create(a.GetPageContent(), b, c, d, e);
            item.SetTag(GetOrCreate(item));
            return (Point4DGeometry) item.GetTag();
        }

        private Point4DGeometry(ExplicitDestinations.FitRDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Point4D;
        }
    }
}
