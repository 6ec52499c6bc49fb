/*
 * Extends the encryption dictionary wrapper with EncryptMetadata and Recipients entries read from
 * the root record. It shares the node's annotation slot with its base, so the first wrapper made
 * for a node decides which CreateFromPOS calls succeed.
 */
using Pdf.Security.Standard;
using Pdf.Security;
using ObjectTree;
using PdfBooleans;
using BooleanNodes;
using App.Caching2;
using NodeModel;
using MarkedContentItems;
using Tree.Core;

namespace Pdf.Security.Standard
{
    /// <summary>
    /// A PDF public-key encryption dictionary.
    /// </summary>
    internal class StandardSecurityDictionary : EncryptionDictionary
    {
        internal static StandardSecurityDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new StandardSecurityDictionary(dict));
            // A node first wrapped by EncryptionDictionary.CreateFromPOS holds a plain
            // EncryptionDictionary, so this cast throws InvalidCastException. Wrapping the node
            // here first lets the base factory's cast succeed.
            return (StandardSecurityDictionary)(object)dict.GetAnnotation();
        }

        private StandardSecurityDictionary(ObjectTree.TreeNode dict) : base(dict)
        {
        }

        public PdfBooleanObject EncryptMetadata
        {
            get
            {
                BooleanNode encryptMetadata = GetRootRecord().GetBoolean(CacheKey.EncryptMetadata);
                if (encryptMetadata != null)
                    return PdfBooleanObject.CreateFromPOS(encryptMetadata);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.EncryptMetadata, value?.GetDictionary());
            }
        }
        public MarkedContentItem Recipients
        {
            get
            {
                // Recipients is read as any child node rather than a typed one, and it is wrapped
                // as a MarkedContentItem.
                Tree.Core.TreeNode recipients = GetRootRecord().GetChild(CacheKey.Recipients);
                if (recipients != null)
                    return MarkedContentItem.CreateFromPOS(recipients);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Recipients, value?.GetDictionary());
            }
        }
    }
}
