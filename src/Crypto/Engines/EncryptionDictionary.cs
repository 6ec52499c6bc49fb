/*
 * Exposes the entries of an encryption-related dictionary node as typed properties: revision, key
 * strings, permissions and the metadata flag, on top of the filter, version and length accessors
 * inherited from StreamDictionary. The constructor is private, so outside code gets instances only
 * from CreateFromPOS. That factory caches the wrapper on the node's annotation, so every lookup of
 * the same node yields the same object. Each property reads or writes the record returned by
 * GetRootRecord and keeps no value of its own, so changes go straight to the node.
 */
using Tree.Numerics;
using Payloads;
using PdfIntegers;
using BooleanNodes;

namespace Crypto.Engines
{
    internal class EncryptionDictionary : Crypto.Keys.StreamDictionary
    {
        /// <summary>
        /// Returns the wrapper already attached to the node, attaching a new one first if there is
        /// none; if the node already carries a wrapper of another type, the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static EncryptionDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new EncryptionDictionary(dict));
            }
            return (EncryptionDictionary)dict.GetAnnotation();
        }
        private EncryptionDictionary(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }

        /// <summary>
        /// Returns the raw numeric node rather than a wrapper, unlike Version in the base class,
        /// and the setter stores the given node as is.
        /// </summary>
        public NumericNode Revision
        {
            get
            {
                return GetRootRecord().GetNumber(App.Caching2.CacheKey.Revision);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Revision, value);
            }
        }

        public BlobNode OwnerKey
        {
            get
            {
                return GetRootRecord().GetString(App.Caching2.CacheKey.O);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.O, value);
            }
        }

        public BlobNode OwnerEncryptionKey
        {
            get
            {
                return GetRootRecord().GetString(App.Caching2.CacheKey.OwnerEncryptionKey);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.OwnerEncryptionKey, value);
            }
        }

        public BlobNode UserKey
        {
            get
            {
                return GetRootRecord().GetString(App.Caching2.CacheKey.UserKey);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.UserKey, value);
            }
        }

        public BlobNode UserEncryptionKey
        {
            get
            {
                return GetRootRecord().GetString(App.Caching2.CacheKey.UserEncryptionKey);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.UserEncryptionKey, value);
            }
        }

        /// <summary>
        /// The permissions value is stored under the P key.
        /// </summary>
        public PdfInteger Permissions
        {
            get
            {
                return GetRootRecord().GetInteger(App.Caching2.CacheKey.P);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.P, value);
            }
        }

        public BooleanNode EncryptMetadata
        {
            get
            {
                return GetRootRecord().GetBoolean(App.Caching2.CacheKey.EncryptMetadata);
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.EncryptMetadata, value);
            }
        }
    }
}
