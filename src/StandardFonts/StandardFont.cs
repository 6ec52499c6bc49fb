/*
 * Wraps a font dictionary for a standard font and can build a new one from two name keys.
 * CreateStandard fills a fresh node with Type Font, Subtype Type1, BaseFont and Encoding, calls
 * GetOrCreateContext, then wraps the node through CreateFromPOS so that the annotation cache is
 * set.
 */
using App.Caching2;
using FontDictionaries;
using Naming;
using ObjectTree;
using PdfNames;

namespace StandardFonts
{
    internal class StandardFont : FontDictionary
    {
        public static StandardFont CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new StandardFont(dict));
            return (StandardFont)dict.GetAnnotation();
        }

        public static StandardFont CreateStandard(CacheKey a, CacheKey b)
        {
            TreeNode dict = new TreeNode();
            dict.SetChild(CacheKey.Type, new PdfName(CacheKey.Font));
            dict.SetChild(CacheKey.Subtype, new PdfName(CacheKey.Type1));
            // The argument a becomes the BaseFont name and b the Encoding name; Subtype is Type1
            // whatever they are.
            dict.SetChild(CacheKey.BaseFont, new PdfName(a));
            dict.SetChild(CacheKey.Encoding, new PdfName(b));
            dict.GetOrCreateContext();
            return CreateFromPOS(dict);
        }

        /// <summary>
        /// Internal rather than private so that TrueTypeFont and Type1Font can chain to it.
        /// </summary>
        internal StandardFont(TreeNode a)
        {
            SetDictionary(a);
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
    }
}
