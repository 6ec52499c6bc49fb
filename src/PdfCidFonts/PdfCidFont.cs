/*
 * Wraps a CID font dictionary held in a TreeNode and exposes its entries as typed properties. The
 * static CreateFromPOS factory reads the Subtype name and hands the node to one of two concrete
 * wrappers, one for CIDFontType0 and one for CIDFontType2. Each property getter looks up one entry
 * in the record returned by GetRootRecord and wraps it, returning null when the lookup yields
 * null. Each setter stores the underlying object of the given wrapper, obtained through
 * GetDictionary, and passes null on to SetChild when the value is null.
 */
using System;
using App.Caching2;
using Naming;
using ObjectTree;
using PdfFontBases;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfNames;

namespace PdfCidFonts
{
    /// <summary>
    /// Abstract base class for CID font dictionaries.
    /// </summary>
    /// 
    internal abstract class PdfCidFont : PdfFontBase
    {
        /// <summary>
        /// Creates a <see cref="PdfCidFont"/> from a <see cref="TreeNode"/>.
        /// </summary>
        /// <param name="dictionary">the <see cref="TreeNode"/>.</param>
        /// 
        /// <returns>the <see cref="PdfCidFont"/>.</returns>
        /// 
        internal static PdfCidFont CreateFromPOS(TreeNode dictionary)
        {
            // A null node is rejected here, before any lookup, so GetName is never called on null.
            if (dictionary == null)
            {
                throw new NullReferenceException();
            }
            // The Subtype name is what selects the concrete class; the Symbol of that name is
            // compared with the two CID subtype keys below.
            PdfName subtype = dictionary.GetName(CacheKey.Subtype);
            // With no Subtype entry there is nothing to choose by, so an exception carrying a
            // looked-up message is thrown.
            if (subtype == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127531140));
            }
            if (subtype.Symbol == CacheKey.CIDFontType0)
            {
                // PdfFontBase.CreateFromPOS sends CIDFontType0 to this same factory, so both entry
                // points build the same wrapper for a given node.
                return DictionaryObjects2.DictionaryObject.CreateFromPOS(dictionary);
            }
            if (subtype.Symbol == CacheKey.CIDFontType2)
            {
                // PdfFontBase.CreateFromPOS also sends CIDFontType2 to this same factory.
                return CidFontObjects.CidFontObject.CreateFromPOS(dictionary);
            }
            // Any other subtype reaches this line, including valid non-CID font subtypes such as
            // Type1. The subtype's Name is appended to the looked-up message, so the exception
            // names the value it rejected.
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059046312) + subtype.Name);
        }

        /// <summary>
        /// Creates a <see cref="PdfCidFont"/>.
        /// </summary>
        /// 
        protected PdfCidFont()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the base font name.
        /// </summary>
        /// 
        public NameWrapper BaseFont
        {
            get
            {
                // BaseFont is read as a name; a fresh NameWrapper.CreateFromPOS call is made on
                // each get that finds one.
                PdfName name = GetRootRecord().GetName(CacheKey.BaseFont);
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                return null;
            }
            set
            {
                // The wrapper's underlying object, not the wrapper itself, is stored under
                // BaseFont.
                GetRootRecord().SetChild(CacheKey.BaseFont, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the CID system info dictionary.
        /// </summary>
        /// 
        public NavigationSettings.ProcessingSettings CIDSystemInfo
        {
            get
            {
                // CIDSystemInfo is read as a node, not as a name, and wrapped as
                // ProcessingSettings.
                TreeNode node = GetRootRecord().GetNode(CacheKey.CIDSystemInfo);
                if (node != null)
                {
                    return NavigationSettings.ProcessingSettings.CreateFromPOS(node);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.CIDSystemInfo, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the font descriptor.
        /// </summary>
        /// 
        public ExtendedFontDescriptors.ExtendedFontDescriptor FontDescriptor
        {
            get
            {
                // FontDescriptor is likewise read as a node and wrapped as ExtendedFontDescriptor.
                TreeNode node = GetRootRecord().GetNode(CacheKey.FontDescriptor);
                if (node != null)
                {
                    return ExtendedFontDescriptors.ExtendedFontDescriptor.CreateFromPOS(node);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.FontDescriptor, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the default glyph width.
        /// </summary>
        /// 
        public PdfIntegerNumber DefaultWidth
        {
            get
            {
                // DW is read through GetInteger, so the getter returns null when that lookup
                // yields null.
                PdfInteger number = GetRootRecord().GetInteger(CacheKey.DW);
                if (number != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(number);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.DW, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the glyph widths.
        /// </summary>
        /// 
        public ArrayElements.ArrayElementObject Widths
        {
            get
            {
                // W is read as an array and wrapped as ArrayElementObject.
                NodeModel.SequenceNode array = GetRootRecord().GetArray(CacheKey.W);
                if (array != null)
                {
                    return ArrayElements.ArrayElementObject.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.W, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the default vertical metrics.
        /// </summary>
        /// 
        public ArrayObjects.ArrayObject DefaultVerticalMetrics
        {
            get
            {
                // DW2 is wrapped as ArrayObject, while W2 below uses ArrayValueObject, so the two
                // vertical entries come back as different wrapper types.
                NodeModel.SequenceNode array = GetRootRecord().GetArray(CacheKey.DW2);
                if (array != null)
                {
                    return ArrayObjects.ArrayObject.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.DW2, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the vertical glyph metrics.
        /// </summary>
        /// 
        public ArrayValues.ArrayValueObject VerticalWidths
        {
            get
            {
                // W2 is read as an array and wrapped as ArrayValueObject.
                NodeModel.SequenceNode array = GetRootRecord().GetArray(CacheKey.W2);
                if (array != null)
                {
                    return ArrayValues.ArrayValueObject.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.W2, value?.GetDictionary());
            }
        }

        #endregion
    }
}
