/*
 * Wraps a node of the document tree as a choice form field, storing the wrapper on the node's
 * annotation slot so repeated lookups give back the same object. Value and DefaultValue read the V
 * and DV entries and turn a slot child into a TextBinding and a keyed child into a
 * PdfStreamWrapper. Setters write the wrapped object's dictionary back, or null. MaxLen wraps the
 * integer MaxLen entry.
 */
using App.Caching2;
using App.Errors;
using App.Text;
using Document.Tree;
using FormFields3;
using LengthLimits;
using Model3;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfStreams;
using Tree.Numerics;

namespace ChoiceFieldModels
{
    internal class ChoiceField : FormField, ILengthConstrained, ITreeNode
    {
        
        /// <summary>
        /// Builds a wrapper only when the node has no annotation yet, then always returns the
        /// stored one; if the node already holds another annotation type, the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static ChoiceField CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new ChoiceField(dict));
            }
            return (ChoiceField)dict.GetAnnotation();
        }

        
        /// <summary>
        /// Private, so instances come only through CreateFromPOS, which keeps one wrapper per node.
        /// </summary>
        private ChoiceField(ObjectTree.TreeNode node) : base(node)
        {
        }

        public override PdfObject Value
        {
            get
            {
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.V);
                // A missing V entry gives null, so null from this getter never means a bad entry.
                if (node == null)
                {
                    return null;
                }
                // The slot test runs before the keyed test.
                if (node.IsSlot())
                {
                    return TextBinding.CreateFromPOS(node.AsSlot());
                }
                if (node.IsKeyed())
                {
                    return PdfStreamWrapper.CreateFromPOS(node.AsKeyed());
                }
                // A child that is neither slot nor keyed raises PageException instead of returning
                // null.
                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(72858));
            }
            set
            {
                // A null value passes null to SetChild; otherwise the object's own dictionary node
                // is stored under V.
                GetRootRecord().SetChild(CacheKey.V, value?.GetDictionary());
            }
        }

        public override PdfObject DefaultValue
        {
            get
            {
                // Reads DV with the same mapping and the same exception as Value.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.DV);
                if (node == null)
                {
                    return null;
                }
                if (node.IsSlot())
                {
                    return TextBinding.CreateFromPOS(node.AsSlot());
                }
                if (node.IsKeyed())
                {
                    return PdfStreamWrapper.CreateFromPOS(node.AsKeyed());
                }
                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(72858));
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.DV, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber MaxLen
        {
            get
            {
                // MaxLen is fetched through GetInteger; the NumericNode cast makes the null test
                // use that type's equality, and a missing entry gives null.
                PdfInteger maxLength = GetRootRecord().GetInteger(CacheKey.MaxLen);
                if (!((NumericNode)maxLength == null))
                {
                    return PdfIntegerNumber.CreateFromPOS(maxLength);
                }
                return null;
            }
            set
            {
                // Clearing passes null; otherwise the wrapper's underlying integer is stored.
                GetRootRecord().SetChild(CacheKey.MaxLen, value?.GetInteger());
            }
        }
    }

}
