namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitRTarget : ExplicitTarget
    {
        /// <summary>
        /// The wrapper is cached in the FitR destination's tag, so every read of one element yields the
        /// same wrapper.
        /// </summary>
        public static FitRTarget GetOrCreate(ExplicitDestinations.FitRDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitRTarget(a));
            }
            return (FitRTarget) a.GetTag();
        }

        /// <summary>
        /// The four nullable values are passed in order to the FitR destination, and a null is kept as
        /// null.
        /// </summary>
        public static FitRTarget FromPage(PdfPageTree.PdfPage a, double? b, double? c, double? d, double? e)
        {
            ExplicitDestinations.FitRDestination item = ExplicitDestinations.FitRDestination.Create(a.GetPageContent(), b, c, d, e);
            item.SetTag(GetOrCreate(item));
            return (FitRTarget) item.GetTag();
        }

        private FitRTarget(ExplicitDestinations.FitRDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitR;
        }
    }
}
