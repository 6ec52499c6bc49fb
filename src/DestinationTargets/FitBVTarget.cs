namespace DestinationTargets
{
    using System;
    using System.Runtime.CompilerServices;

    internal class FitBVTarget : ExplicitTarget
    {
        /// <summary>
        /// Caches the wrapper on the element's tag, so later lookups of the same element return the
        /// same instance.
        /// </summary>
        public static FitBVTarget GetOrCreate(ExplicitDestinations.FitBVDestination a)
        {
            if (a.GetTag() == null)
            {
                a.SetTag(new FitBVTarget(a));
            }
            return (FitBVTarget) a.GetTag();
        }

        /// <summary>
        /// b is nullable and is handed to Create as given. The result is the wrapper
        /// cached on the new element's tag.
        /// </summary>
        public static FitBVTarget FromPage(PdfPageTree.PdfPage a, double? b)
        {
            ExplicitDestinations.FitBVDestination item = ExplicitDestinations.FitBVDestination.Create(a.GetPageContent(), b);
            item.SetTag(GetOrCreate(item));
            return (FitBVTarget) item.GetTag();
        }

        private FitBVTarget(ExplicitDestinations.FitBVDestination a)
            : base(a)
        {
        }

        [SpecialName]
        public override ExplicitTargetKind Kind()
        {
            return ExplicitTargetKind.FitBV;
        }
    }
}
