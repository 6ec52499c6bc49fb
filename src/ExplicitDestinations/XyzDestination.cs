/*
 * Represents an XYZ destination, stored as a five-slot sequence node holding a page, a type name,
 * left, top and zoom. CreateFromPOS caches one wrapper per node as its annotation. Create builds a
 * new node, sets Page and Type through the base class and then fills slots 2 to 4. Each accessor
 * reads or writes one fixed index, and a null value passes null.
 */
using System;

namespace ExplicitDestinations
{
    internal class XyzDestination : 
        ExplicitDestinations.ExplicitDestination
    {
        /// <summary>
        /// Reuses the annotation when present; an annotation of another type makes the cast throw.
        /// </summary>
        internal static ExplicitDestinations.ExplicitDestination CreateFromPOS(
            NodeModel.SequenceNode pos)
        {
            if (pos.GetAnnotation() == null)
            {
                pos.SetAnnotation(new XyzDestination(pos));
            }

            return ((XyzDestination)pos.GetAnnotation());
        }

        /// <summary>
        /// Protected, so instances come from CreateFromPOS, Create or subclasses.
        /// </summary>
        protected XyzDestination(NodeModel.SequenceNode a) : base(a)
        {
        }

        public static XyzDestination Create(PdfPages.PageObject a, double? b, double? c, double? d)
        {

            // Five slots: left at index 2, top at 3 and zoom at 4, as in [page /XYZ left top zoom].
            XyzDestination iff =
                new XyzDestination(new NodeModel.SequenceNode(5))
                {
                    Page = a,
                    Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.XYZ)
                };
            // For example, Create(page, 72, 720, null) sets left to 72 and top to 720, and passes
            // null for zoom.
            iff.SetLeft(b == null ? null : Numbers.NumberNode.FromDouble(b.Value));
            iff.SetTop(c == null ? null : Numbers.NumberNode.FromDouble(c.Value));
            iff.SetZoom(d == null ? null : Numbers.NumberNode.FromDouble(d.Value));

            
            return iff;
        }

        /// <summary>
        /// Overrides the base type test so callers can identify an XYZ destination before casting.
        /// </summary>
        public override bool IsXyz()
        {
            return true;
        }


        /// <summary>
        /// Returns null when GetNumberChild finds nothing at index 2.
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

        public Numbers.NumberNode GetTop()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(3);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        public void SetTop(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(3, a == null ? null : a.GetDictionary());
        }

        /// <summary>
        /// Zoom sits at index 4, the last slot of the five.
        /// </summary>
        public Numbers.NumberNode GetZoom()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(4);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        /// <summary>
        /// Like the other setters, this stores the wrapper's underlying node, or null.
        /// </summary>
        public void SetZoom(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(4, a == null ? null : a.GetDictionary());
        }

    }
}
