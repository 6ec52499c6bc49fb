/*
 * Abstract base for simple font dictionaries, exposing FirstChar, LastChar, Widths, FontDescriptor
 * and Encoding as typed wrappers over entries of the root record. Getters return null when the
 * underlying typed lookup yields null and otherwise return a cached wrapper from the matching
 * CreateFromPOS; setters store the wrapper's node, or null, back under the same key. Subclasses
 * supply the node through SetDictionary in their own constructors, and every accessor goes through
 * GetRootRecord, so each one sees whatever node the subclass set.
 */
using App.Caching2;
using FontDescriptors;
using NodeModel;
using ObjectTree;
using PdfEncodings;
using PdfFontBases;
using PdfIntegers;
using PdfIntegerNumbers;
using WidthsArrays;

namespace FontDictionaries
{
    internal abstract class FontDictionary : PdfFontBase
    {
        public PdfIntegerNumber FirstChar
        {
            get
            {
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.FirstChar);
                if (integer != null)
                    return PdfIntegerNumber.CreateFromPOS(integer);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.FirstChar, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber LastChar
        {
            get
            {
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.LastChar);
                if (integer != null)
                    return PdfIntegerNumber.CreateFromPOS(integer);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.LastChar, value?.GetDictionary());
            }
        }

        public WidthsArray Widths
        {
            get
            {
                // Fetched with GetArray, so only a result from that array lookup is turned into a
                // WidthsArray.
                SequenceNode array = GetRootRecord().GetArray(CacheKey.Widths);
                if (array != null)
                    return WidthsArray.CreateFromPOS(array);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Widths, value?.GetDictionary());
            }
        }

        public FontDescriptor FontDescriptor
        {
            get
            {
                TreeNode node = GetRootRecord().GetNode(CacheKey.FontDescriptor);
                if (node != null)
                    return FontDescriptor.CreateFromPOS(node);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.FontDescriptor, value?.GetDictionary());
            }
        }

        public PdfEncoding Encoding
        {
            get
            {
                // The entry is fetched as a general Tree.Core node because it may be a name or a
                // dictionary; PdfEncoding.CreateFromPOS picks NamedEncoding or DifferencesEncoding
                // and throws for any other kind.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Encoding);
                if (node != null)
                    return PdfEncoding.CreateFromPOS(node);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Encoding, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Protected and empty, so each subclass must call SetDictionary itself.
        /// </summary>
        protected FontDictionary()
        {
        }
    }
}
