/*
 * Base for the dictionary wrappers that carry stream or encryption filter settings, mapping
 * entries of the root record to typed properties. Its CreateFromPOS hands every request to
 * EncryptionDictionary, so the base factory yields that subtype, while PlainStream has its own
 * factory over the same properties. The getters for Filter, SubFilter, Version, Length and
 * CryptFilters wrap the stored node only when it exists and return null otherwise. The last three
 * filter-name properties pass the raw name through. Setters store the wrapper's underlying node,
 * obtained through GetDictionary.
 */
using Numbers;
using Naming;
using PdfIntegerNumbers;
using PdfIntegers;
using Pdf.Security.PublicKey;
using Tree.Numerics;

namespace Crypto.Keys
{
    internal abstract class StreamDictionary : DictionaryBases.DictionaryBase
    {
        /// <summary>
        /// If the node is already wrapped as a PlainStream, the cast inside
        /// EncryptionDictionary.CreateFromPOS throws InvalidCastException instead of returning that
        /// wrapper.
        /// </summary>
        internal static StreamDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            return Crypto.Engines.EncryptionDictionary.CreateFromPOS(dict);
        }

        public NameWrapper Filter
        {
            get
            {
                PdfNames.PdfName val = GetRootRecord().GetName(App.Caching2.CacheKey.Filter);
                if (val != null)
                {
                    return NameWrapper.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                // A null value reaches SetChild as null through the conditional access, and
                // SetChild decides what happens to the entry.
                GetRootRecord().SetChild(App.Caching2.CacheKey.Filter, value?.GetDictionary());
            }
        }

        public NameWrapper SubFilter
        {
            get
            {
                PdfNames.PdfName val = GetRootRecord().GetName(App.Caching2.CacheKey.SubFilter);
                if (val != null)
                {
                    return NameWrapper.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.SubFilter, value?.GetDictionary());
            }
        }

        public NumberNode Version
        {
            get
            {
                // Version reads its entry with GetInteger yet exposes it as a NumberNode, whereas
                // Length wraps the same kind of read as a PdfIntegerNumber.
                NumericNode val = GetRootRecord().GetInteger(App.Caching2.CacheKey.V);
                if (val != null)
                {
                    return NumberNode.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.V, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Length
        {
            get
            {
                PdfInteger val = GetRootRecord().GetInteger(App.Caching2.CacheKey.Length);
                if (val != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Length, value?.GetDictionary());
            }
        }

        public PublicKeySecurityDictionary CryptFilters
        {
            get
            {
                ObjectTree.TreeNode val = GetRootRecord().GetNode(App.Caching2.CacheKey.CryptFilters);
                if (val != null)
                {
                    return PublicKeySecurityDictionary.CreateFromPOS(val);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.CryptFilters, value?.GetDictionary());
            }
        }

        public PdfNames.PdfName StreamFilter
        {
            get
            {
                return GetRootRecord().GetName(App.Caching2.CacheKey.StreamFilter);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.StreamFilter, value);
            }
        }

        /// <summary>
        /// StrF is backed by the StringFilter key, so the property name and the key differ; search
        /// by the key when tracing writes to this entry.
        /// </summary>
        public PdfNames.PdfName StrF
        {
            get
            {
                return GetRootRecord().GetName(App.Caching2.CacheKey.StringFilter);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.StringFilter, value);
            }
        }

        public PdfNames.PdfName EmbeddedFilter
        {
            get
            {
                return GetRootRecord().GetName(App.Caching2.CacheKey.EmbeddedFilter);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.EmbeddedFilter, value);
            }
        }

        /// <summary>
        /// Subclasses attach their node by calling SetDictionary in their own constructors, as
        /// EncryptionDictionary and PlainStream do.
        /// </summary>
        protected StreamDictionary()
        {
        }
    }
}
