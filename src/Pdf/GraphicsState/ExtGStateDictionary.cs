/*
 * Gives typed access to the entries of a graphics-state parameter dictionary held in a TreeNode.
 * Most properties read one key from the root record through a typed lookup, wrap the result with
 * that type's CreateFromPOS, and return null when the lookup yields nothing. Setters store the
 * value's underlying node under the same key, passing null through when the value is null. Entries
 * that may hold either a reserved name or an object check the node's symbol and build the matching
 * wrapper. The wrapper itself is cached in the node's annotation, so callers obtain it through
 * CreateFromPOS or CreateEmpty rather than a constructor.
 */
using ObjectTree;
using Naming;
using Numbers;
using PdfIntegerNumbers;
using BooleanNodes;
using Model3;
using PdfDictionaryObjects;
using PdfPairArrays;
using PdfBooleans;
using Values;
using NodeModel;
using Pdf.FontSettings;
using PdfNames;
using PdfIntegers;
using Tree.Numerics;
using FunctionDictionaries;
using App.GraphicStates;
using App.Caching2;

namespace Pdf.GraphicsState
{
    internal class ExtGStateDictionary : DictionaryBases.DictionaryBase
    {
        /// <summary>
        /// Returns the wrapper already stored in the node's annotation, creating and storing one on
        /// the first call, so repeated calls on one node share an instance. The cast needs any
        /// existing annotation to be an ExtGStateDictionary; an annotation of another type makes it
        /// throw InvalidCastException.
        /// </summary>
        internal static ExtGStateDictionary CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new ExtGStateDictionary(dict));
            }

            return (ExtGStateDictionary)dict.GetAnnotation();
        }

        /// <summary>
        /// Builds a fresh TreeNode with no entries and attaches a wrapper to it through
        /// CreateFromPOS. The node has no parent until a caller stores it somewhere, for example
        /// through GetDictionary on the result.
        /// </summary>
        public static ExtGStateDictionary CreateEmpty()
        {
            TreeNode dict = new TreeNode();
            return CreateFromPOS(dict);
        }

        /// <summary>
        /// The constructor is private so that CreateFromPOS stays the only entry point and the
        /// annotation cache keeps one wrapper per node.
        /// </summary>
        ExtGStateDictionary(TreeNode a)
        {
            SetDictionary(a);
        }

        public NameWrapper Type
        {
            get
            {
                // Each typed lookup yields the type it names: GetName a name, GetNumber a number,
                // GetInteger an integer, GetArray an array and GetBoolean a boolean.
                PdfName name = GetRootRecord().GetName(CacheKey.Type);
                // A null from GetName means the key is missing or yielded no name. The property
                // then reports null instead of throwing.
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                else
                {
                    return null;
                }
            }

            // Every setter in this class follows this pattern: the value's node comes from
            // GetDictionary and is stored under the key its getter reads, and a null value hands
            // null to SetChild.
            set
            {
                GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }

        public NumberNode LineWidth
        {
            get
            {
                NumericNode number = GetRootRecord().GetNumber(CacheKey.LineWidth);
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
                GetRootRecord().SetChild(CacheKey.LineWidth, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber LineCap
        {
            get
            {
                // LineCap, LineJoin and OverprintMode are integers, so they are read through
                // GetInteger, which returns PdfInteger.
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.LineCap);
                // No range check is applied here, so whatever integer is stored is wrapped as it
                // is.
                if (integer != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(integer);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.LineCap, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber LineJoin
        {
            get
            {
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.LineJoin);
                if (integer != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(integer);
                }
                else
                    return null;
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.LineJoin, value?.GetDictionary());
            }
        }

        public NumberNode MiterLimit
        {
            get
            {
                NumericNode number = GetRootRecord().GetNumber(CacheKey.MiterLimit);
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
                GetRootRecord().SetChild(CacheKey.MiterLimit, value?.GetDictionary());
            }
        }

        public PdfPairArray DashPattern
        {
            get
            {
                // The dash pattern is an array, read through GetArray, which returns SequenceNode.
                SequenceNode array = GetRootRecord().GetArray(CacheKey.DashPattern);
                if (array != null)
                {
                    return PdfPairArray.CreateFromPOS(array);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.DashPattern, value?.GetDictionary());
            }
        }

        public NameWrapper RenderingIntent
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.RenderingIntent);
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.RenderingIntent, value?.GetDictionary());
            }
        }

        public PdfBooleanObject OverprintStroke
        {
            get
            {
                // Boolean entries are read through GetBoolean, which returns BooleanNode.
                BooleanNode flag = GetRootRecord().GetBoolean(CacheKey.OverprintStroke);
                if (flag != null)
                {
                    return PdfBooleanObject.CreateFromPOS(flag);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.OverprintStroke, value?.GetDictionary());
            }
        }

        public PdfBooleanObject OverprintFill
        {
            get
            {
                BooleanNode flag = GetRootRecord().GetBoolean(CacheKey.OverprintFill);
                if (flag != null)
                {
                    return PdfBooleanObject.CreateFromPOS(flag);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.OverprintFill, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber OverprintMode
        {
            get
            {
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.OverprintMode);
                if (integer != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(integer);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.OverprintMode, value?.GetDictionary());
            }
        }

        public FontSetting Font
        {
            get
            {
                // Reading through FontSetting.CreateFromPOS means repeated reads of the same array
                // node return the same FontSetting instance cached on that node.
                SequenceNode array = GetRootRecord().GetArray(CacheKey.Font);
                if (array != null)
                {
                    return FontSetting.CreateFromPOS(array);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.Font, value?.GetDictionary());
            }
        }

		public PdfObject BlackGeneration
		{
            get
            {
                // The first key wins, and the second is consulted only when the first yields null.
                // With only the second key present, its node is used. With both present, the
                // second is ignored.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.BlackGeneration) ?? GetRootRecord().GetChild(CacheKey.BlackGeneration2);
                if (node == null)
                    return null;
                // Only an indexed node whose symbol equals CacheKey.Default becomes a name
                // wrapper. Any other node, including an indexed node with a different symbol, is
                // handed to PdfFunction.CreateFromPOS.
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Default)
                {
                    return NameWrapper.CreateFromPOS(node.AsIndexed());
                }
                else
                {
                    return PdfFunctions.PdfFunction.CreateFromPOS(node);
                }
			}

            set
            {
                // Only the first key is written, so an entry under the second key is left in place
                // and the getter falls back to it whenever the first key yields null.
                GetRootRecord().SetChild(CacheKey.BlackGeneration, value?.GetDictionary());
            }
        }

        public PdfObject UndercolorRemoval
        {
            get
            {
                // Uses the same two-key lookup as BlackGeneration: the first key wins, and the
                // second is read only when the first is absent.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.UndercolorRemoval) ?? GetRootRecord().GetChild(CacheKey.UndercolorRemoval2);
                if (node == null)
                    return null;
				if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Default)
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				else
				{
					return PdfFunctions.PdfFunction.CreateFromPOS(node);
				}
			}

            set
            {
                // As with BlackGeneration, only the first key is written, and any second-key entry
                // remains visible to the getter's fallback.
                GetRootRecord().SetChild(CacheKey.UndercolorRemoval, value?.GetDictionary());
            }
        }

        public PdfObject TransferFunction
        {
            get
            {
                // Uses the same two-key fallback as the other function entries, preferring the
                // first key when both are present.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.TransferFunction) ?? GetRootRecord().GetChild(CacheKey.TransferFunction2);
                if (node == null)
                    return null;
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Default)
                {
                    return NameWrapper.CreateFromPOS(node.AsIndexed());
                }
                else
                {
                    // Non-default values are built as FunctionDictionary here, whereas
                    // BlackGeneration and UndercolorRemoval use PdfFunction.
                    return FunctionDictionary.CreateFromPOS(node);
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.TransferFunction, value?.GetDictionary());
            }
        }

        public PdfObject Halftone
        {
            get
            {
                // Halftone has a single key, so there is no second-key fallback.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Halftone);
                if (node == null)
                    return null;
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.Default)
                {
                    return NameWrapper.CreateFromPOS(node.AsIndexed());
                }
                else
                {
                    // Any node that is not the Default name is passed to
                    // GraphicStateBase.CreateFromPOS.
                    return GraphicStateBase.CreateFromPOS(node);
                }
			}

            set
            {
                GetRootRecord().SetChild(CacheKey.Halftone, value?.GetDictionary());
            }
        }

        public NumberNode FlatnessTolerance
        {
            get
            {
                NumericNode number = GetRootRecord().GetNumber(CacheKey.FlatnessTolerance);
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
                GetRootRecord().SetChild(CacheKey.FlatnessTolerance, value?.GetDictionary());
            }
        }

        public NumberNode SmoothnessTolerance
        {
            get
            {
                NumericNode number = GetRootRecord().GetNumber(CacheKey.SmoothnessTolerance);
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
                GetRootRecord().SetChild(CacheKey.SmoothnessTolerance, value?.GetDictionary());
            }
        }

        public PdfBooleanObject StrokeAdjustment
        {
            get
            {
                BooleanNode flag = GetRootRecord().GetBoolean(CacheKey.StrokeAdjustment);
                if (flag != null)
                {
                    return PdfBooleanObject.CreateFromPOS(flag);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.StrokeAdjustment, value?.GetDictionary());
            }
        }

		public PdfDictionaryObject BlendMode
		{
            get
            {
                // The entry is read with the untyped GetChild, so any kind of node under the key
                // is wrapped as a PdfDictionaryObject without checking its kind.
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.BlendMode);
                if (node != null)
                {
                    return PdfDictionaryObject.CreateFromPOS(node);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.BlendMode, value?.GetDictionary());
            }
        }

        public PdfObject SMask
        {
            get
            {
                Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.SMask);
                if (node == null)
                    return null;
                // This entry compares the symbol with CacheKey.None, not CacheKey.Default as the
                // function and halftone entries do.
                if (node.IsIndexed() && node.AsIndexed().Symbol == CacheKey.None)
                {
                    return NameWrapper.CreateFromPOS(node.AsIndexed());
                }
                else
                {
                    // A node that is not the None name is converted with AsGroup before
                    // SoftMaskDictionary wraps it.
                    return SoftMaskDictionary.CreateFromPOS(node.AsGroup());
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.SMask, value?.GetDictionary());
            }
        }

        public NumberNode StrokeAlpha
        {
            get
            {
                // The value is not clamped, so any stored number is wrapped unchanged.
                NumericNode number = GetRootRecord().GetNumber(CacheKey.StrokeAlpha);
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
                GetRootRecord().SetChild(CacheKey.StrokeAlpha, value?.GetDictionary());
            }
        }

        public NumberValue FillAlpha
        {
            get
            {
                // Unlike StrokeAlpha, this getter wraps the number with NumberValue.CreateFromPOS,
                // so callers receive a NumberValue.
                NumericNode number = GetRootRecord().GetNumber(CacheKey.FillAlpha);
                if (number != null)
                {
                    return NumberValue.CreateFromPOS(number);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.FillAlpha, value?.GetDictionary());
            }
        }

        public PdfBooleanObject AlphaIsShape
        {
            get
            {
                // A missing entry yields null rather than a wrapper holding false. Callers must
                // therefore treat null as absent, which is distinct from a stored false.
                BooleanNode flag = GetRootRecord().GetBoolean(CacheKey.AlphaIsShape);
                if (flag != null)
                {
                    return PdfBooleanObject.CreateFromPOS(flag);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.AlphaIsShape, value?.GetDictionary());
            }
        }

        public PdfBooleanObject TextKnockout
        {
            get
            {
                // As with the other boolean entries, null means the key yielded no boolean, while
                // a present false still produces a wrapper.
                BooleanNode flag = GetRootRecord().GetBoolean(CacheKey.TextKnockout);
                if (flag != null)
                {
                    return PdfBooleanObject.CreateFromPOS(flag);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.TextKnockout, value?.GetDictionary());
            }
        }
    }
}
