/*
 * Wraps a generic dictionary node, exposing its Type entry as a name wrapper and any other entry,
 * by key, as a DocumentDictionary. The factory caches the wrapper on the node annotation, so one
 * node maps to one GenericDictionary.
 */
using Naming;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace PdfDictionaries
{
    /// <summary>
    /// Names Item as the default member for reflection, matching the SpecialName-marked GetItem and
    /// SetItem pair that serves as its keyed accessor.
    /// </summary>
    [DefaultMember("Item")]
    internal class GenericDictionary : DictionaryBases.DictionaryBase
    {
        internal static GenericDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new GenericDictionary(dict));
            }
            return (GenericDictionary)dict.GetAnnotation();
        }

        private GenericDictionary(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }

        public NameWrapper Type
        {
            get
            {
                PdfNames.PdfName val = GetRootRecord().GetName(App.Caching2.CacheKey.Type);
                if (val != null)
                {
                    return NameWrapper.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Type, value?.GetDictionary());
            }
        }

        [SpecialName]
        public DocumentDictionaries.DocumentDictionary GetItem(App.Caching2.CacheKey key)
        {
            // Returns null when the key has no node entry; otherwise the node is wrapped through
            // DocumentDictionary's own factory.
            ObjectTree.TreeNode val = GetRootRecord().GetNode(key);
            if (val != null)
            {
                return DocumentDictionaries.DocumentDictionary.CreateFromPOS(val);
            }
            return null;
        }

        [SpecialName]
        public void SetItem(App.Caching2.CacheKey key, DocumentDictionaries.DocumentDictionary item)
        {
            // A null key is rejected here, before the record is touched.
            if (key == null)
            {
                throw new NullReferenceException();
            }
            GetRootRecord().SetChild(key, item?.GetDictionary());
        }
    }
}
