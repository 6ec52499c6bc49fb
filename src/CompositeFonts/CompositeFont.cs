/*
 * Wraps a composite font dictionary node with typed accessors for its Type, Subtype, BaseFont,
 * Encoding, ToUnicode and first descendant font entries. Every accessor reads or writes through
 * GetRootRecord, so the wrapper holds no values of its own and changes land directly in the node.
 * CreateFromPOS caches the wrapper on the node's annotation, so a given node maps to one
 * CompositeFont instance, and the private constructor forces callers through that method.
 * IsComposite lets code holding a PdfFontBase tell this kind apart.
 */
using App.Caching2;
using Naming;
using ObjectTree;
using PdfCidFonts;
using PdfFontBases;
using PdfNames;
using PdfObjects;
using PdfEncodedStreams;
using StreamObjects;

namespace CompositeFonts
{
    internal class CompositeFont : PdfFontBase
    {
        /// <summary>
        /// Returns the wrapper stored on the node's annotation, creating and storing it on the
        /// first call; the cast assumes any existing annotation was stored as a CompositeFont.
        /// </summary>
        public static CompositeFont CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new CompositeFont(dict));
            return (CompositeFont)dict.GetAnnotation();
        }

        private CompositeFont(TreeNode a)
        {
            SetDictionary(a);
        }

        public NameWrapper Type
        {
            get
            {
                // When GetName yields null the property returns null rather than an empty wrapper;
                // the same holds for Subtype and BaseFont.
                PdfName name = GetRootRecord().GetName(CacheKey.Type);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                // A null value is forwarded as null to SetChild; otherwise the wrapper's
                // underlying node, not the wrapper itself, is what gets stored.
                GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }

        public NameWrapper Subtype
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.Subtype);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Subtype, value?.GetDictionary());
            }
        }

        public NameWrapper BaseFont
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.BaseFont);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.BaseFont, value?.GetDictionary());
            }
        }

        public ContentObject Encoding
        {
            get
            {
                // Read with GetChild rather than a typed getter and wrapped as a ContentObject, so
                // no name-or-dictionary dispatch happens here, unlike the PdfEncoding path in
                // FontDictionary.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Encoding);
                if (node != null)
                    return ContentObject.CreateFromPOS(node);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Encoding, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Only the first element of DescendantFonts is read; GetArray returns a null-checked result
        /// elsewhere, but here a missing array is not checked before GetDictionaryChild.
        /// </summary>
        public PdfCidFont GetDescendantFont()
        {
            TreeNode node = GetRootRecord().GetArray(CacheKey.DescendantFonts).GetDictionaryChild(0);
            if (node != null)
                return PdfCidFont.CreateFromPOS(node);
            return null;
        }

        public void SetDescendantFont(PdfCidFont a)
        {
            // Writes only slot 0 of the DescendantFonts array, mirroring the getter; a null font
            // puts null into that slot.
            GetRootRecord().GetArray(CacheKey.DescendantFonts).SetChild(0, a?.GetDictionary());
        }

        public StreamContent ToUnicode
        {
            get
            {
                // Fetched with GetStream; when that yields null, so does the property.
                PdfEncodedStream stream = GetRootRecord().GetStream(CacheKey.ToUnicode);
                if (stream != null)
                    return StreamContent.CreateFromPOS(stream);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.ToUnicode, value?.GetDictionary());
            }
        }

        public override bool IsComposite()
        {
            return true;
        }
    }
}
