/*
 * Acts as the abstract base for font dictionary wrappers. The static CreateFromPOS reads the
 * Subtype name and dispatches to one of seven concrete factories: Type0, Type1, TrueType, Type3,
 * MMType1 and the two CID font types. An unknown or missing Subtype throws. IsComposite returns
 * false here and is virtual, so subclasses can override it. ToUnicode reads and writes a stream
 * entry in the record returned by GetRootRecord.
 */
using System;
using System.Linq;
using App.Caching2;
using DictionaryBases;
using ObjectTree;
using PdfNames;
using Storage.Stream;

namespace PdfFontBases
{
    /// <summary>
    /// Abstract base class for font dictionaries.
    /// </summary>
    /// 
    internal abstract class PdfFontBase : DictionaryBase
    {
        /// <summary>
        /// Creates a <see cref="PdfFontBase"/> from a <see cref="TreeNode"/>.
        /// </summary>
        /// <param name="dictionary">the <see cref="TreeNode"/>.</param>
        /// 
        /// <returns>the <see cref="PdfFontBase"/>.</returns>
        /// 
        public static PdfFontBase CreateFromPOS(TreeNode dictionary)
        {
            // A null node is rejected here, before GetName is reached.
            if (dictionary == null)
            {
                throw new NullReferenceException();
            }
            // The Symbol of the Subtype name is compared against each font subtype key in turn,
            // and the first match wins.
            PdfName subtype = dictionary.GetName(CacheKey.Subtype);
            if (subtype == null)
            {
                throw new Exception("SplitDictionary misses filter.");
            }
            if (subtype.Symbol == CacheKey.Type0)
            {
                // Type0 fonts are dispatched to CompositeFont.
                return CompositeFonts.CompositeFont.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.Type1)
            {
                // Type1 maps to StandardFont, whereas MMType1 below maps to Type1Font.
                return StandardFonts.StandardFont.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.TrueType)
            {
                return TrueTypeFonts.TrueTypeFont.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.Type3)
            {
                return Type3Fonts.Type3Font.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.MMType1)
            {
                return Type1Fonts.Type1Font.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.CIDFontType0)
            {
                // The two CID subtypes use the same factories as PdfCidFont.CreateFromPOS, so both
                // entry points agree.
                return DictionaryObjects2.DictionaryObject.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.CIDFontType2)
            {
                return CidFontObjects.CidFontObject.CreateFromPOS(dictionary);
            }
            // The rejected subtype's Name is embedded in the exception message.
            throw new Exception("Unknown filter '" + subtype.Name + "' in SplitDictionary.");
        }

        /// <summary>
        /// Creates a <see cref="PdfFontBase"/>.
        /// </summary>
        /// 
        protected PdfFontBase()
        {
        }

        #region Properties

        /// <summary>
        /// Determines whether the font is a composite font.
        /// </summary>
        /// <returns>true if the font is a composite font.</returns>
        /// 
        public virtual bool IsComposite()
        {
            // This default answers false; a subclass must override it to report true.
            return false;
        }

        /// <summary>
        /// Gets or sets the ToUnicode stream.
        /// </summary>
        /// 
        public StreamAdapter ToUnicode
        {
            get
            {
                // ToUnicode is fetched as an encoded stream and wrapped as StreamAdapter, or null
                // when that lookup yields null.
                PdfEncodedStreams.PdfEncodedStream stream = GetRootRecord().GetStream(CacheKey.ToUnicode);
                if (stream != null)
                {
                    return StreamAdapter.CreateFromPOS(stream);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.ToUnicode, value?.GetDictionary());
            }
        }

        #endregion

    }
}
