/*
 * Wraps FitV destinations, with one wrapper per destination cached on its tag by GetOrCreate.
 * FromPage creates a destination on a page's content with nullable value b, passing a null to
 * Create unchanged.
 */
namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitVTarget : ExplicitTarget
    {
        public static FitVTarget GetOrCreate(ExplicitDestinations.FitVDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitVTarget(a));
            }
            // A tag that holds some other object makes this cast throw.
            return (FitVTarget) a.GetTag();
        }

        public static FitVTarget FromPage(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitVDestination item = ExplicitDestinations.FitVDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (FitVTarget) item.GetTag();
        }

        private FitVTarget(ExplicitDestinations.FitVDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitV;
        }
    }
}
