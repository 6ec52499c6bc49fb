/*
 * Represents a FitR destination, stored as a six-slot sequence node that holds a page, a type name
 * and four rectangle coordinates. CreateFromPOS reuses or creates a wrapper cached as the node's
 * annotation. Create builds a fresh node: the object initializer sets Page and Type through the
 * base class, and then the four setters fill slots 2 to 5. Each getter and setter reads or writes
 * one fixed index through AsChildList.
 */
using System;

namespace ExplicitDestinations
{
        internal class FitRDestination : 
        ExplicitDestinations.ExplicitDestination
    {

        /// <summary>
        /// The return type is the base ExplicitDestination, so callers that need the coordinate
        /// accessors must cast.
        /// </summary>
        internal static ExplicitDestinations.ExplicitDestination CreateFromPOS(
            NodeModel.SequenceNode pos)
        {
            if (pos.GetAnnotation() == null)
            {
                pos.SetAnnotation(new FitRDestination(pos));
            }

            // The cast assumes any annotation already on the node is a FitRDestination; an annotation
            // of another type throws here.
            return ((FitRDestination)pos.GetAnnotation());
        }

        /// <summary>
        /// Protected, so instances come only from CreateFromPOS, Create or subclasses; the base
        /// constructor binds the node.
        /// </summary>
        protected FitRDestination(NodeModel.SequenceNode a) : base(a)
        {
        }

        /// <summary>
        /// For example, Create(page, 0, 0, 612, 792) fills slots 2 to 5 with 0, 0, 612 and 792. A
        /// null argument passes null to the matching setter.
        /// </summary>
        public static  FitRDestination Create(PdfPages.PageObject a, double? b, double? c, double? d, double? e)
        {

            // Six slots: indices 2 to 5 hold left, bottom, right and top, which leaves 0 and 1 for
            // what the base class sets.
            FitRDestination size =
                new FitRDestination(new NodeModel.SequenceNode(6))
                {
                    Page = a,
                    Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.FitR)
                };
            size.SetLeft(b == null ? null : Numbers.NumberNode.FromDouble(b.Value));
            size.SetBottom(c == null ? null : Numbers.NumberNode.FromDouble(c.Value));
            size.SetRight(d == null ? null : Numbers.NumberNode.FromDouble(d.Value));
            size.SetTop(e == null ? null : Numbers.NumberNode.FromDouble(e.Value));

            
            return size;
        }

        /// <summary>
        /// Overrides the base type test, so callers can check for FitR before casting to reach the
        /// coordinate accessors.
        /// </summary>
        public override bool IsFitR()
        {
            return true;
        }



        /// <summary>
        /// Each getter returns null when its slot is empty; index 2 is left, 3 bottom, 4 right, 5
        /// top.
        /// </summary>
        public Numbers.NumberNode GetLeft()
        {
            // When GetNumberChild returns null, the getter returns null instead of a wrapper.
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(2);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        /// <summary>
        /// Stores the NumberNode's underlying node, not the wrapper itself; a null argument passes
        /// null to SetChild.
        /// </summary>
        public void SetLeft(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(2, a == null ? null : a.GetDictionary());
        }

        public Numbers.NumberNode GetBottom()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(3);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        /// <summary>
        /// Same pattern as SetLeft, but for slot 3.
        /// </summary>
        public void SetBottom(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(3, a == null ? null : a.GetDictionary());
        }

        public Numbers.NumberNode GetRight()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(4);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        public void SetRight(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(4, a == null ? null : a.GetDictionary());
        }

        public Numbers.NumberNode GetTop()
        {
            Tree.Numerics.NumericNode item = 
                AsChildList().GetNumberChild(5);
            if (item != null)
            {
                return Numbers.NumberNode.CreateFromPOS(item);
            }

            return null;
        }
        
        /// <summary>
        /// Top uses the last of the six slots, index 5.
        /// </summary>
        public void SetTop(Numbers.NumberNode a)
        {
            AsChildList()
                    .SetChild(5, a == null ? null : a.GetDictionary());
        }

    }
}
