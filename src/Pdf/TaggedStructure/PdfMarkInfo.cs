/*
 * Gives typed access to three optional boolean entries of a dictionary node: Marked,
 * UserProperties and Suspects. Each getter wraps the stored boolean through
 * PdfBooleanObject.CreateFromPOS, or returns null when the key is absent. Each setter stores the
 * wrapper's node under the same key. One wrapper is cached per node as its annotation.
 */
using DictionaryBases;
using ObjectTree;
using PdfBooleans;
using App.Caching2;
using BooleanNodes;

namespace Pdf.TaggedStructure
{
    internal class PdfMarkInfo : DictionaryBase
    {
        /// <summary>
        /// Returns the cached annotation when present, so repeated calls on one node share a single
        /// wrapper.
        /// </summary>
        internal static PdfMarkInfo CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfMarkInfo(dict));
            }

            return (PdfMarkInfo) dict.GetAnnotation();
        }

        public static PdfMarkInfo CreateDefault()
        {
            // A fresh node has none of the three keys, so all getters return null until set. An
            // absent flag is reported as null, not as false.
            return CreateFromPOS(new TreeNode());
        }

        private PdfMarkInfo(TreeNode dict)
        {
            SetDictionary(dict);
        }

        public PdfBooleanObject Marked
        {
            get
            {
                // GetBoolean yields the boolean node for the key; a missing entry gives null.
                BooleanNode uo = GetRootRecord().GetBoolean(CacheKey.Marked);
                if (uo != null)
                {
                    return PdfBooleanObject.CreateFromPOS(uo);
                }

                return null;
            }
            set => GetRootRecord().SetChild(CacheKey.Marked, value?.GetDictionary());
            
        }

        public PdfBooleanObject UserProperties
        {
            get
            {
                BooleanNode uo = GetRootRecord().GetBoolean(CacheKey.UserProperties);
                if (uo != null)
                {
                    return PdfBooleanObject.CreateFromPOS(uo);
                }

                return null;
            }
            // A null value passes null on to SetChild, the same as the other two setters.
            set => GetRootRecord().SetChild(CacheKey.UserProperties, value?.GetDictionary());
            
        }

         public PdfBooleanObject Suspects
         {
             get
             {
                 BooleanNode uo = GetRootRecord().GetBoolean(CacheKey.Suspects);
                 if (uo != null)
                 {
                     return PdfBooleanObject.CreateFromPOS(uo);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.Suspects, value?.GetDictionary());
         }
    }
}
