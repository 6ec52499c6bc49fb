/*
 * Maps each explicit destination to a single target wrapper and supplies the behaviour those
 * wrappers share. Read tests the destination's kind in a fixed order and hands it to the matching
 * subclass's GetOrCreate, which caches the wrapper on the destination's tag. The base class keeps
 * the destination as its source and exposes it through Destination, FindPage and the Explicit
 * target type.
 */
namespace DestinationTargets
{
    using System;
    using System.Runtime.CompilerServices;
    using ExplicitDestinations;

    /// <summary>
    /// Base of every explicit-destination target. Each subclass wraps one destination type and is
    /// cached on that destination's tag, so one destination maps to exactly one target.
    /// </summary>
    internal abstract class ExplicitTarget : DestinationTargets.DestinationTarget
    {
        /// <summary>
        /// Only the first matching check is used. Each cast throws if the object is not the
        /// subclass paired with its check.
        /// </summary>
        public static ExplicitTarget Read(ExplicitDestination a)
        {
            if (a.IsXyz())
            {
                return XyzTarget.GetOrCreate((ExplicitDestinations.XyzDestination) a);
            }
            if (a.IsFit())
            {
                return FitTarget.GetOrCreate((ExplicitDestinations.FitDestination) a);
            }
            if (a.IsFitH())
            {
                return FitHTarget.GetOrCreate((ExplicitDestinations.FitHDestination) a);
            }
            if (a.IsFitV())
            {
                return FitVTarget.GetOrCreate((ExplicitDestinations.FitVDestination) a);
            }
            if (a.IsFitR())
            {
                return FitRTarget.GetOrCreate((ExplicitDestinations.FitRDestination) a);
            }
            if (a.IsFitB())
            {
                return FitBTarget.GetOrCreate((ExplicitDestinations.FitBDestination) a);
            }
            if (a.IsFitBH())
            {
                return FitBHTarget.GetOrCreate((ExplicitDestinations.FitBHDestination) a);
            }
            if (a.IsFitBV())
            {
                return FitBVTarget.GetOrCreate((ExplicitDestinations.FitBVDestination) a);
            }
            // Reached when none of the eight checks match; the message includes the name taken
            // from the destination's Type value.
            throw new Exception(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(51116), a.Type.Value.Name, HeapHolder.Instance));
        }

        /// <summary>
        /// Returns null when the wrapped destination names no page. Otherwise the page is wrapped
        /// against the given document.
        /// </summary>
        public PdfPageTree.PdfPage FindPage(PdfDocuments2.PdfDocument a)
        {
            var page = this.Destination().Page;
            if (page == null)
            {
                return null;
            }
            return PdfPageTree.PdfPage.Wrap(page, a);
        }

        protected ExplicitTarget(ExplicitDestination a)
            : base(a)
        {
        }

        /// <summary>
        /// Every subclass constructor passes an ExplicitDestination to the base, so this cast holds
        /// for each of them.
        /// </summary>
        [SpecialName]
        public ExplicitDestination Destination()
            => (ExplicitDestination) this.GetSource();

        public override DestinationTargets.DestinationTargetType Type
        {
            get => DestinationTargets.DestinationTargetType.Explicit;
        }

        [SpecialName]
        public abstract DestinationTargets.ExplicitTargetKind Kind();
    }
}
