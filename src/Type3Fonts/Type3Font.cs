/*
 * Adds the Type 3 font entries FontBBox, FontMatrix, CharProcs and Resources on top of the
 * FontDictionary accessors. Each getter fetches its entry with a typed lookup and returns null
 * when that yields null, otherwise a cached wrapper. Each setter stores the wrapper's node, or
 * null, under the same key. The constructor is private, so instances come only from CreateFromPOS,
 * which keeps one wrapper per node on its annotation.
 */
using App.Caching2;
using FontDictionaries;
using NodeModel;
using ObjectTree;
using PageObjects;
using PageResources;

namespace Type3Fonts
{
    internal class Type3Font : FontDictionary
    {
        public static Type3Font CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new Type3Font(dict));
            return (Type3Font)dict.GetAnnotation();
        }

        private Type3Font(TreeNode a)
        {
            SetDictionary(a);
        }

        public PdfGeometry.TransformMatrix FontBBox
        {
            get
            {
                // FontBBox and FontMatrix are both array entries, but they are wrapped with
                // TransformMatrix types from two different namespaces, PdfGeometry here and
                // Pdf.Geometry below; swapping them changes the wrapper type callers receive.
                SequenceNode array = GetRootRecord().GetArray(CacheKey.FontBBox);
                if (array != null)
                    return PdfGeometry.TransformMatrix.CreateFromPOS(array);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.FontBBox, value?.GetDictionary());
            }
        }

        public Pdf.Geometry.TransformMatrix FontMatrix
        {
            get
            {
                SequenceNode array = GetRootRecord().GetArray(CacheKey.FontMatrix);
                if (array != null)
                    return Pdf.Geometry.TransformMatrix.CreateFromPOS(array);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.FontMatrix, value?.GetDictionary());
            }
        }

        public PageDictionary CharProcs
        {
            get
            {
                // CharProcs is looked up as a dictionary node and wrapped as a PageDictionary, so
                // callers get page-dictionary accessors over it.
                TreeNode node = GetRootRecord().GetNode(CacheKey.CharProcs);
                if (node != null)
                    return PageDictionary.CreateFromPOS(node);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.CharProcs, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Stored under the Resources key; null if the entry is absent.
        /// </summary>
        public ResourceDictionary Resources
        {
            get
            {
                TreeNode node = GetRootRecord().GetNode(CacheKey.Resources);
                if (node != null)
                    return ResourceDictionary.CreateFromPOS(node);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Resources, value?.GetDictionary());
            }
        }
    }
}
