namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitBTarget : ExplicitTarget
    {
        /// <summary>
        /// The element's tag holds the cached wrapper, so each element gets only one instance.
        /// </summary>
        public static FitBTarget GetOrCreate(ExplicitDestinations.FitBDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitBTarget(a));
            }
            return (FitBTarget) a.GetTag();
        }

        /// <summary>
        /// A fresh FitB destination is created for the page. Its tag ends up holding the wrapper that
        /// GetOrCreate made.
        /// </summary>
        public static FitBTarget FromPage(PdfPageTree.PdfPage a)
        {
            ExplicitDestinations.FitBDestination item = ExplicitDestinations.FitBDestination.Create(a.GetPageContent());
            item.SetTag(GetOrCreate(item));
            return (FitBTarget) item.GetTag();
        }

        private FitBTarget(ExplicitDestinations.FitBDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitB;
        }
    }
}
