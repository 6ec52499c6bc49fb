/*
 * Exposes two entries of a dictionary node as typed properties: BaseVersion as a name and
 * ExtensionLevel as an integer. Each getter reads the entry by its cache key from GetRootRecord
 * and wraps it, returning null when the entry is absent. Each setter passes the wrapped value's
 * node to SetChild, or null when the value is null.
 */
namespace DocumentDictionaries
{
    internal class DocumentDictionary : 
        DictionaryBases.DictionaryBase
    {

        /// <summary>
        /// Unlike DictionaryBase.CreateFromPOS, an existing annotation is not rebound here; it is
        /// cast and returned as is. An annotation of another type makes the cast throw.
        /// </summary>
        internal static DocumentDictionary CreateFromPOS(
            ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new DocumentDictionary(dict));
            }

            return ((DocumentDictionary)dict.GetAnnotation());
        }

        private DocumentDictionary(ObjectTree.TreeNode a)
        {
            SetDictionary(a);
        }

        public Naming.NameWrapper BaseVersion 
        {
            get
            {
                // GetName returns null when no name is stored under this key, so the property
                // reads as null.
                PdfNames.PdfName item = this.GetRootRecord().GetName(App.Caching2.CacheKey.BaseVersion);
                if (item != null)
                {
                    return Naming.NameWrapper.CreateFromPOS(item);
                }

                return null;
            }
            set
            {
                this.GetRootRecord()
                    .SetChild(App.Caching2.CacheKey.BaseVersion, value == null ? null : value.GetDictionary());
            }
        }

        public PdfIntegerNumbers.PdfIntegerNumber ExtensionLevel 
        {
            get
            {
                // For example, an ExtensionLevel entry holding the integer 3 comes back wrapped as
                // a PdfIntegerNumber, and a missing entry gives null.
                PdfIntegers.PdfInteger item = this.GetRootRecord().GetInteger(App.Caching2.CacheKey.ExtensionLevel);
                if (item != null)
                {
                    return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(item);
                }

                return null;
            }
            set
            {
                this.GetRootRecord()
                    .SetChild(App.Caching2.CacheKey.ExtensionLevel, value == null ? null : value.GetDictionary());
            }
        }

    }
}
