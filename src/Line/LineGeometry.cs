namespace Line
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class LineGeometry : Geometry7
    {
        /// <summary>
        /// At most one wrapper exists per threshold element, held in its tag. A tag of another type
        /// makes the cast throw.
        /// </summary>
        public static LineGeometry GetOrCreate(ExplicitDestinations.FitHDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new LineGeometry(a));
            }
            return (LineGeometry) a.GetTag();
        }

        /// <summary>
        /// The optional value b goes to the new element unchanged. The returned wrapper is taken
        /// from the element's tag.
        /// </summary>
        public static LineGeometry FromFeature(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitHDestination item = ExplicitDestinations.FitHDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (LineGeometry) item.GetTag();
        }

        private LineGeometry(ExplicitDestinations.FitHDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Line;
        }
    }
}
