namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitHTarget : ExplicitTarget
    {
        /// <summary>
        /// At most one wrapper exists per FitH destination, held in its tag. A tag of another type
        /// makes the cast throw.
        /// </summary>
        public static FitHTarget GetOrCreate(ExplicitDestinations.FitHDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitHTarget(a));
            }
            return (FitHTarget) a.GetTag();
        }

        /// <summary>
        /// The optional value b goes to the new element unchanged. The returned wrapper is taken
        /// from the element's tag.
        /// </summary>
        public static FitHTarget FromPage(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitHDestination item = ExplicitDestinations.FitHDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (FitHTarget) item.GetTag();
        }

        private FitHTarget(ExplicitDestinations.FitHDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitH;
        }
    }
}
