using System;

namespace ExplicitDestinations
{
    internal class FitVDestination : 
        ExplicitDestinations.ExplicitDestination
    {

        /// <summary>
        /// Caches the wrapper on the node on first call; later calls return that same instance and
        /// expect it to be an FitVDestination.
        /// </summary>
        internal static ExplicitDestinations.ExplicitDestination CreateFromPOS(
            NodeModel.SequenceNode pos)
        {
            if (pos.GetAnnotation() == null)
            {
                pos.SetAnnotation(new FitVDestination(pos));
            }

            return ((FitVDestination)pos.GetAnnotation());
        }

        protected FitVDestination(NodeModel.SequenceNode a) : base(a)
        {
        }

        public static FitVDestination Create(PdfPages.PageObject a, double? b)
        {

            // Three slots, with left at index 2, as in [page /FitV left].
            FitVDestination fdf = new FitVDestination(new NodeModel.SequenceNode(3))
            {
                Page = a,
                Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.FitV)
            };
            // A null left leaves slot 2 empty, so GetLeft returns null.
            fdf.SetLeft(b == null ? null : Numbers.NumberNode.FromDouble(b.Value));

            return fdf;
        }

        public override bool IsFitV()
        {
            return true;
        }



        /// <summary>
        /// Returns null when slot 2 is empty; SetLeft with null clears it.
        /// </summary>
        public Numbers.NumberNode GetLeft()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(2);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        public void SetLeft(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(2, a == null ? null : a.GetDictionary());
        }

    }
}
