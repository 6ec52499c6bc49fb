/*
 * Wraps Fit destinations, which Create builds from a page's content alone. GetOrCreate keeps one
 * wrapper per destination on its tag, and FromPage returns that wrapper for a newly created
 * destination.
 */
namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class FitTarget : ExplicitTarget
    {
        public static FitTarget GetOrCreate(ExplicitDestinations.FitDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitTarget(a));
            }
            return (FitTarget) a.GetTag();
        }

        public static FitTarget FromPage(PdfPageTree.PdfPage a)
        {
            ExplicitDestinations.FitDestination item = ExplicitDestinations.FitDestination.Create(a.GetPageContent());
            // The tag already holds GetOrCreate's wrapper here, so this write leaves it unchanged.
            item.SetTag(GetOrCreate(item));
            return (FitTarget) item.GetTag();
        }

        private FitTarget(ExplicitDestinations.FitDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.Fit;
        }
    }
}
