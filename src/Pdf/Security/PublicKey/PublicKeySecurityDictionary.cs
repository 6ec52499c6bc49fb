/*
 * Wraps a dictionary node as a public-key security dictionary that has no typed entries of its
 * own, caching one wrapper per node in the node's annotation.
 */
using Pdf.Security.PublicKey;
using DictionaryBases;
using ObjectTree;
using NodeModel;

namespace Pdf.Security.PublicKey
{
    internal class PublicKeySecurityDictionary : DictionaryBase
    {
        internal static PublicKeySecurityDictionary CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new PublicKeySecurityDictionary(dict));
            return (PublicKeySecurityDictionary)(object)dict.GetAnnotation();
        }

        private PublicKeySecurityDictionary(TreeNode dict) : base()
        {
            this.SetDictionary(dict);
        }
    }
}
