/*
 * Presents a document information dictionary node as typed properties: eight text entries wrapped
 * as TextBinding, plus the Trapped entry wrapped as a name. CreateFromPOS caches wrappers on the
 * node annotation, and CreateEmpty builds a fresh node and wraps it the same way. Each getter
 * reads the root record, returns null when the entry is absent, and otherwise wraps the stored
 * node. Each setter writes back the wrapper's underlying node, so edits land on the shared node
 * and are seen by any other holder of it.
 */
using App.Text;
using Naming;
using Payloads;

namespace PdfDocumentInfo
{
    internal class DocumentInfo : DictionaryBases.DictionaryBase
    {
        /// <summary>
        /// Returns the wrapper already stored on the node, creating and attaching one only on the
        /// first call for that node.
        /// </summary>
        internal static DocumentInfo CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new DocumentInfo(dict));
            }
            return (DocumentInfo)dict.GetAnnotation();
        }

        /// <summary>
        /// Builds a new TreeNode on each call, so each returned DocumentInfo sits on its own node
        /// rather than on one taken from a document.
        /// </summary>
        public static DocumentInfo CreateEmpty()
        {
            return CreateFromPOS(new ObjectTree.TreeNode());
        }
        private DocumentInfo(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }

        public TextBinding Title
        {
            get
            {
                // The getter makes its TextBinding through that type's factory on every read, so
                // whether two reads return the same object depends on TextBinding.CreateFromPOS.
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Title);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                // Passing null sends null to SetChild through the conditional access, and SetChild
                // decides what happens to the entry.
                GetRootRecord().SetChild(App.Caching2.CacheKey.Title, value?.GetDictionary());
            }
        }

        public TextBinding Author
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Author);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Author, value?.GetDictionary());
            }
        }

        public TextBinding Subject
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Subject);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Subject, value?.GetDictionary());
            }
        }

        public TextBinding Keywords
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Keywords);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Keywords, value?.GetDictionary());
            }
        }

        public TextBinding Creator
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Creator);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Creator, value?.GetDictionary());
            }
        }

        public TextBinding Producer
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.Producer);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Producer, value?.GetDictionary());
            }
        }

        public TextBinding CreationDate
        {
            get
            {
                // CreationDate and ModDate are stored as string entries and exposed as
                // TextBinding, so no date parsing happens here; callers read and supply the stored
                // text.
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.CreationDate);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.CreationDate, value?.GetDictionary());
            }
        }

        public TextBinding ModDate
        {
            get
            {
                BlobNode val = GetRootRecord().GetString(App.Caching2.CacheKey.ModDate);
                if (val != null)
                {
                    return TextBinding.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.ModDate, value?.GetDictionary());
            }
        }

        public NameWrapper Trapped
        {
            get
            {
                // Trapped is the only entry here read as a name rather than a string, which is why
                // it is wrapped as a NameWrapper instead of a TextBinding.
                PdfNames.PdfName val = GetRootRecord().GetName(App.Caching2.CacheKey.Trapped);
                if (val != null)
                {
                    return NameWrapper.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Trapped, value?.GetDictionary());
            }
        }
    }
}
