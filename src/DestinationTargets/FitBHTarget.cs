/*
 * Wraps FitBH destinations. GetOrCreate reuses the wrapper cached on a destination's tag, and
 * FromPage builds a new destination on a page's content with nullable value b and returns its
 * cached wrapper.
 */
namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitBHTarget : ExplicitTarget
    {
        public static FitBHTarget GetOrCreate(ExplicitDestinations.FitBHDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitBHTarget(a));
            }
            return (FitBHTarget) a.GetTag();
        }

        public static FitBHTarget FromPage(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitBHDestination item = ExplicitDestinations.FitBHDestination.Create(a.GetPageContent(), b);
            // GetOrCreate has already stored the wrapper on the fresh tag, so this writes the same
            // object back.
            item.SetTag(GetOrCreate(item));
            return (FitBHTarget) item.GetTag();
        }

        private FitBHTarget(ExplicitDestinations.FitBHDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitBH;
        }
    }
}
