using DestinationDictionaries;

namespace DestinationTargets
{
    /// <summary>
    /// Cached wrapper stored in a node's tag, so each node maps to one holder.
    /// </summary>
    internal class DictionaryTarget
    {
        private readonly DestinationDictionary inner;

        public static DictionaryTarget GetInstance(DestinationDictionary value)
        {
            if(value.GetTag()==null)
            {
                value.SetTag(new DictionaryTarget(value));
            }
            return (DictionaryTarget)value.GetTag();
        }

        public static DictionaryTarget FromExplicitTarget(ExplicitTarget value)
        {
            // The new node is tagged with its own holder, and that same holder is returned.
            DestinationDictionary ms = DestinationDictionary.Create(value.Destination());
            ms.SetTag(GetInstance(ms));
            return (DictionaryTarget)ms.GetTag();
        }

        private DictionaryTarget(DestinationDictionary value)
        {
            inner = value;
        }

        /// <summary>
        /// Returns the node this holder was created for.
        /// </summary>
        public DestinationDictionary GetDestinationDictionary(){return inner;}
    }
}
