/*
 * Wraps an encoding entry that is either a bare name or a dictionary holding BaseEncoding and
 * Differences, and answers both properties for either form. Instances come only from
 * CreateFromPOS, which caches one wrapper per node on its annotation.
 */
using App.Caching2;
using Naming;
using NodeModel;
using ObjectTree;
using PdfArrays;
using PdfEncodings;
using PdfNames;

namespace DifferencesEncodings
{
    internal class DifferencesEncoding : PdfEncoding
    {
        internal static DifferencesEncoding CreateFromPOS(TreeNode o)
        {
            if (o.GetAnnotation() == null)
                o.SetAnnotation(new DifferencesEncoding(o));
            return (DifferencesEncoding)o.GetAnnotation();
        }

        private DifferencesEncoding(TreeNode a)
        {
            SetDictionary(a);
        }

        public NameWrapper BaseEncoding
        {
            get
            {
                // When the wrapped node is indexed (the name form), that name itself is returned
                // as the base encoding and no dictionary lookup happens.
                if (GetDictionary().IsIndexed())
                    return NameWrapper.CreateFromPOS(GetDictionary().AsIndexed());
                PdfName name = GetDictionary().AsGroup().GetName(CacheKey.BaseEncoding);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
        }

        public PdfArray Differences
        {
            get
            {
                // The name form carries no differences, so null is returned before AsGroup is
                // tried.
                if (GetDictionary().IsIndexed())
                    return null;
                SequenceNode array = GetDictionary().AsGroup().GetArray(CacheKey.Differences);
                if (array != null)
                    return PdfArray.CreateFromPOS(array);
                return null;
            }
        }
    }
}
