/*
 * Wraps XYZ destinations. FromPage creates a destination on a page's content with three nullable
 * values passed in order. Like GetOrCreate, it returns the single wrapper cached on that
 * destination's tag.
 */
namespace DestinationTargets
{
    using System.Runtime.CompilerServices;

    internal class XyzTarget : ExplicitTarget
    {
        /// <summary>
        /// The wrapper is cached on the XYZ destination's tag, so each element maps to one instance.
        /// </summary>
        public static XyzTarget GetOrCreate(ExplicitDestinations.XyzDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new XyzTarget(a));
            }
            return (XyzTarget) a.GetTag();
        }

        public static XyzTarget FromPage(PdfPageTree.PdfPage a, double? b, double? c, double? d)
        {
            ExplicitDestinations.XyzDestination item = ExplicitDestinations.XyzDestination.Create(a.GetPageContent(), b, c, d);
            // GetOrCreate has just filled the empty tag, so this stores the same wrapper again and
            // the cast returns it.
            item.SetTag(GetOrCreate(item));
            return (XyzTarget) item.GetTag();
        }

        private XyzTarget(ExplicitDestinations.XyzDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.Xyz;
        }
    }
}
