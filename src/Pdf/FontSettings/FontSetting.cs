/*
 * Wraps a two-slot array node, with slot 0 as the font dictionary and slot 1 as the size. The
 * wrapper is cached in the node's annotation, so each array node has only one FontSetting.
 */
using NodeModel;
using Numbers;
using Naming;
using PdfArrayBases;
using PdfFontBases;
using ObjectTree;
using Tree.Numerics;

namespace Pdf.FontSettings
{
    internal class FontSetting : PdfArrayBase
    {
        /// <summary>
        /// Returns the wrapper already stored in the array's annotation. On the first call for a
        /// node it creates and stores one, so later calls on that node return the same instance.
        /// </summary>
        internal static FontSetting CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new FontSetting(array));
            }

            return (FontSetting)array.GetAnnotation();
        }

        /// <summary>
        /// The constructor is private, so instances come only from CreateFromPOS, which keeps the
        /// one-wrapper-per-node rule.
        /// </summary>
        FontSetting(SequenceNode a)
        {
            InitializeFrom(a);
        }

        public PdfFontBase Font
        {
            get
            {
                // GetDictionaryChild is the accessor that yields a TreeNode for the font slot.
                TreeNode dictionary = GetArray().GetDictionaryChild(0);
                if (dictionary != null)
                {
                    return PdfFontBase.CreateFromPOS(dictionary);
                }
                else
                {
                    return null;
                }
            }

            // Stores the font's own node in slot 0. A null Font passes null to SetChild.
            set
            {
                GetArray().SetChild(0, value?.GetDictionary());
            }
        }

        public NumberNode Size
        {
            get
            {
                // GetNumberChild is the accessor that yields a NumericNode for the size slot.
                NumericNode number = GetArray().GetNumberChild(1);
                if (number != null)
                {
                    return NumberNode.CreateFromPOS(number);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetArray().SetChild(1, value?.GetDictionary());
            }
        }
    }
}
