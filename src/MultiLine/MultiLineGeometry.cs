namespace MultiLine
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class MultiLineGeometry : Geometry7
    {
        /// <summary>
        /// Stores the wrapper on the element's tag the first time, then keeps returning that same
        /// instance.
        /// </summary>
        public static MultiLineGeometry GetOrCreate(ExplicitDestinations.FitVDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new MultiLineGeometry(a));
            }
            return (MultiLineGeometry) a.GetTag();
        }

        /// <summary>
        /// b may be null and is forwarded unchanged. The wrapper returned is the one left in the
        /// new element's tag.
        /// </summary>
        public static MultiLineGeometry FromFeature(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitVDestination item = ExplicitDestinations.FitVDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (MultiLineGeometry) item.GetTag();
        }

        private MultiLineGeometry(ExplicitDestinations.FitVDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.MultiLine;
        }
    }
}
