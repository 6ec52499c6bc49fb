namespace Collection
{
    using System;
    using System.Runtime.CompilerServices;
    using GeometryKinds;
    using Spatial;

    internal class CollectionGeometry : Geometry7
    {
        /// <summary>
        /// Caches the wrapper on the element's tag, so later lookups of the same element return the
        /// same instance.
        /// </summary>
        public static CollectionGeometry GetOrCreate(ExplicitDestinations.FitBVDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new CollectionGeometry(a));
            }
            return (CollectionGeometry) a.GetTag();
        }

        /// <summary>
        /// b is nullable and is handed to Create as given. The result is the wrapper
        /// cached on the new element's tag.
        /// </summary>
        public static CollectionGeometry FromFeature(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitBVDestination item = ExplicitDestinations.FitBVDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (CollectionGeometry) item.GetTag();
        }

        private CollectionGeometry(ExplicitDestinations.FitBVDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override GeometryKind Kind()
        {
            return GeometryKind.Collection;
        }
    }
}
