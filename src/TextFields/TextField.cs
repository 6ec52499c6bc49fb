/*
 * Models a text form field on top of FormField. Its value and default value may each be a string
 * or a stream, and any other kind of stored object throws on read. It also exposes a
 * maximum-length integer. Instances are stored on their node and reached through CreateFromPOS.
 */
using System;
using App.Caching2;
using App.Text;
using Document.Tree;
using FormFields3;
using LengthLimits;
using Model3;
using PdfIntegerNumbers;
using PdfStreams;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace TextFields
{
    internal class TextField : FormField, ILengthConstrained, ITreeNode
    {
        /// <summary>
        /// Returns the wrapper already stored on the node when there is one, so repeated lookups
        /// share state.
        /// </summary>
        internal static TextField CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new TextField(dict));
            return (TextField)dict.GetAnnotation();
        }

        private TextField(ObjectTreeNode a) : base(a)
        {
        }

        public override PdfObject Value
        {
            get
            {
                var element = GetRootRecord().GetChild(CacheKey.V);
                if (element != null)
                {
                    // A string value is wrapped as text.
                    if (element.IsSlot())
                        return TextBinding.CreateFromPOS(element.AsSlot());

                    // A keyed node is taken as a stream holding the text, for content too long or
                    // rich for a plain string.
                    if (element.IsKeyed())
                        return PdfStreamWrapper.CreateFromPOS(element.AsKeyed());

                    // A V entry that is neither string nor stream is treated as malformed and
                    // throws instead of returning null.
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(72858));
                }

                return null;
            }
            // Writing null passes null to SetChild for V.
            set => GetRootRecord().SetChild(CacheKey.V, value?.GetDictionary());
        }

        public override PdfObject DefaultValue
        {
            get
            {
                // DV follows the same string-or-stream rules as V, including the throw for other
                // kinds.
                var element = GetRootRecord().GetChild(CacheKey.DV);
                if (element != null)
                {
                    if (element.IsSlot())
                        return TextBinding.CreateFromPOS(element.AsSlot());

                    if (element.IsKeyed())
                        return PdfStreamWrapper.CreateFromPOS(element.AsKeyed());

                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(72858));
                }

                return null;
            }
            set => GetRootRecord().SetChild(CacheKey.DV, value?.GetDictionary());
        }

        public PdfIntegerNumber MaxLen
        {
            get
            {
                // An absent or non-integer MaxLen reads as null.
                var element = GetRootRecord().GetInteger(CacheKey.MaxLen);
                if (!(element == null)) return PdfIntegerNumber.CreateFromPOS(element);
                return null;
            }
            set { GetRootRecord().SetChild(CacheKey.MaxLen, value?.GetInteger());
            }
        }
    }
}
