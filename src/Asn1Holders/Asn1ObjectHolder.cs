using ElementDictionaries;
using DestinationTargets;

namespace Asn1Holders
{
    /// <summary>
    /// Cached wrapper stored in a node's tag, so each node maps to one holder.
    /// </summary>
    internal class Asn1ObjectHolder
    {
        private readonly ElementDictionary inner;

        public static Asn1ObjectHolder GetInstance(ElementDictionary value)
        {
            if(value.GetTag()==null)
            {
                value.SetTag(new Asn1ObjectHolder(value));
            }
            return (Asn1ObjectHolder)value.GetTag();
        }

        public static Asn1ObjectHolder FromEncoding(ExplicitTarget value)
        {
            // The new node is tagged with its own holder, and that same holder is returned.
            ElementDictionary ms = ElementDictionary.CreateForElement(value.Context());
            ms.SetTag(GetInstance(ms));
            return (Asn1ObjectHolder)ms.GetTag();
        }

        private Asn1ObjectHolder(ElementDictionary value)
        {
            inner = value;
        }

        /// <summary>
        /// Returns the node this holder was created for.
        /// </summary>
        public ElementDictionary GetInner(){return inner;}
    }
}
