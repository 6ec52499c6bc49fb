namespace Point3D
{
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class Point3DGeometry : Geometry7
    {
        /// <summary>
        /// The wrapper is cached on the padded element's tag, so each element maps to one instance.
        /// </summary>
        public static Point3DGeometry GetOrCreate(ExplicitDestinations.XyzDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new Point3DGeometry(a));
            }
            return (Point3DGeometry) a.GetTag();
        }

        /// <summary>
        /// The three nullable values go to the element in order, and nulls are kept.
        /// </summary>
        public static Point3DGeometry FromFeature(PdfPageTree.PdfPage a, double? b, double? c, double? d)
        {
            ExplicitDestinations.XyzDestination item = ExplicitDestinations.XyzDestination.Create(a.GetPageContent(), b, c, d);
            item.SetTag(GetOrCreate(item));
            return (Point3DGeometry) item.GetTag();
        }

        private Point3DGeometry(ExplicitDestinations.XyzDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Point3D;
        }
    }
}
