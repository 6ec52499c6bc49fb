using DestinationDictionaries;

namespace DestinationTargets
{
    /// <summary>
    /// Destination-dictionary wrapper cached in the dictionary's tag, so each dictionary maps to one
    /// target.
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
            // The new node is tagged with its own target, and that same target is returned.
            DestinationDictionary ms = DestinationDictionary.Create(value.Destination());
            ms.SetTag(GetInstance(ms));
            return (DictionaryTarget)ms.GetTag();
        }

        private DictionaryTarget(DestinationDictionary value)
        {
            inner = value;
        }

        /// <summary>
        /// Returns the destination dictionary this target was created for.
        /// </summary>
        public DestinationDictionary GetDestinationDictionary(){return inner;}
    }
}
