/*
 * Exposes the layout attributes of a TextStyle as typed, nullable properties: border box, colours,
 * indents, placement, the alignment kinds, ruby position, writing mode, size and spacing. Every
 * accessor reads or writes the matching entry on the wrapped style through GetStyle, so the style
 * is the only state and nothing is copied into the wrapper. Enum properties map enum members to
 * stored name symbols and back, and throw when they read a symbol they do not list. Numeric
 * properties convert between double and NumberNode. Instances come only from GetOrCreate, which
 * caches the wrapper in the style's tag.
 */
using System;
using App.Caching2;
using App.Geometry;
using Formatting;
using Naming;
using Numbers;
using Pdf.ObjectWrappers;
using RgbAccessors;
using Runtime;

namespace DocumentFormatting
{
    internal class TextBlockFormat : ObjectWrapper
    {
        /// <summary>
        /// Returns the wrapper cached in the style's tag, creating and storing one on first use.
        /// Repeated calls for the same style therefore return the same instance for as long as the
        /// tag is left alone. If the tag already holds an object of another type, the cast throws
        /// InvalidCastException rather than replacing it.
        /// </summary>
        internal static TextBlockFormat GetOrCreate(TextStyle a)
        {
            // An empty tag is the only case that builds a new wrapper, so the constructor runs at
            // most once per style.
            if (a.GetTag() == null)
            {
                a.SetTag(new TextBlockFormat(a));
            }

            // The wrapper is read back from the tag rather than from a local variable, so a first
            // call and later calls take the same return path.
            return (TextBlockFormat)a.GetTag();
        }


        /// <summary>
        /// Builds a fresh default style and wraps it through GetOrCreate, so the new style's tag
        /// holds the returned wrapper.
        /// </summary>
        public static TextBlockFormat CreateDefault()
        {
            return GetOrCreate(TextStyle.CreateDefault());
        }

        /// <summary>
        /// Private, so GetOrCreate is the only way in and the tag cache stays the single source of
        /// wrappers. The style is handed to the base wrapper, which GetStyle later reads back.
        /// </summary>
        private TextBlockFormat(TextStyle a) : base(a)
        {
            // Runs each time a new wrapper is built, before any property can be used.
            StartupController.Initialize();
        }

        /// <summary>
        /// Returns null when the style has no bounding box, so callers can tell an unset border
        /// from an empty rectangle. Otherwise it wraps the stored box.
        /// </summary>
        public Rectangle2 GetBorder()
        {
            Rectangle2 value;
            // BBox is read twice, once for the test and once for wrapping, so both reads see the
            // same entry only if nothing changes it in between.
            if (GetStyle().BBox != null)
            {
                value = Rectangle2.Wrap(GetStyle().BBox);
            }
            else
            {
                value = null;
            }

            return value;
        }

        /// <summary>
        /// Stores the rectangle's inner object on the style. A null argument clears the entry,
        /// after which GetBorder returns null.
        /// </summary>
        public void SetBorder(Rectangle2 a)
        {
            GetStyle().BBox = a?.GetInner();
        }

        /// <summary>
        /// Mirrors GetBorder for the fill colour: the getter attaches an accessor to the stored
        /// colour or returns null when none is set. The setter stores the accessor's target, and
        /// null clears it.
        /// </summary>
        public RgbAccessor BackgroundColor
        {
            get
            {
                RgbAccessor value;
                if (GetStyle().BackgroundColor != null)
                {
                    value = RgbAccessor.Attach(GetStyle().BackgroundColor);
                }
                else
                {
                    value = null;
                }

                return value;
            }
            set
            {
                GetStyle().BackgroundColor = value?.GetTarget();
            }
        }

        /// <summary>
        /// Same pattern as BackgroundColor, applied to the style's border colour entry.
        /// </summary>
        public RgbAccessor BorderColor
        {
            get
            {
                RgbAccessor value;
                if (GetStyle().BorderColor != null)
                {
                    value = RgbAccessor.Attach(GetStyle().BorderColor);
                }
                else
                {
                    value = null;
                }

                return value;

            }
            set
            {
                GetStyle().BorderColor = value?.GetTarget();
            }
        }

        /// <summary>
        /// Null means the indent is unset, which differs from 0. Setting null removes the entry, so
        /// the getter returns null again. Setting 0 stores a NumberNode, so the getter returns 0.
        /// </summary>
        public double? StartIndent
        {
            get
            {
                // The null test guards the Number dereference. An unset indent yields null instead
                // of a NullReferenceException.
                return GetStyle().StartIndent != null ? GetStyle().StartIndent.Number.GetDoubleValue() : (double?)null;
            }

            set
            {
                // Every non-null value is stored as a new NumberNode built from the double.
                GetStyle().StartIndent = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Same null-or-NumberNode round trip as StartIndent, on the end indent entry.
        /// </summary>
        public double? EndIndent
        {
            get
            {
                return GetStyle().EndIndent != null ? GetStyle().EndIndent.Number.GetDoubleValue() : (double?)null;
            }

            set
            {
                GetStyle().EndIndent = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Same null-or-NumberNode round trip as StartIndent, on the first-line indent entry.
        /// </summary>
        public double? TextIndent
        {
            get
            {
                return GetStyle().TextIndent != null ? GetStyle().TextIndent.Number.GetDoubleValue() : (double?)null;
            }

            set
            {
                GetStyle().TextIndent = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Converts between the stored placement symbol and PlacementKind. Exactly five symbols are
        /// recognised: Block, Inline, Start, End and Before.
        /// </summary>
        public PlacementTypes.PlacementKind? Placement
        {
            get
            {
                if (GetStyle().Placement == null)
                {
                    return null;
                }
                else
                {
                    // Symbols are compared by reference equality against the CacheKey constants,
                    // so a symbol matches only if it is that same key instance.
                    CacheKey token = GetStyle().Placement.Value.Symbol;
                    if (token == CacheKey.Block)
                    {
                        return PlacementTypes.PlacementKind.PlacementBlock;
                    }
                    else if (token == CacheKey.Inline)
                    {
                        return PlacementTypes.PlacementKind.PlacementInline;
                    }
                    else if (token == CacheKey.Start)
                    {
                        return PlacementTypes.PlacementKind.PlacementStart;
                    }
                    else if (token == CacheKey.End)
                    {
                        return PlacementTypes.PlacementKind.PlacementEnd;
                    }
                    else if (token == CacheKey.Before)
                    {
                        return PlacementTypes.PlacementKind.PlacementBefore;
                    }
                    else
                    {
                        // A stored symbol outside the five known ones cannot be represented as a
                        // PlacementKind, so the getter throws. The message is formatted with the
                        // symbol's name.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572951872), token.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                // Null clears the entry. Each known member is written back as the same symbol the
                // getter maps it from, so setting and then reading returns the original value.
                if (value == null)
                {
                    GetStyle().Placement = null;
                }
                else if (value == PlacementTypes.PlacementKind.PlacementBlock)
                {
                    GetStyle().Placement = NameWrapper.FromKey(CacheKey.Block);
                }
                else if (value == PlacementTypes.PlacementKind.PlacementInline)
                {
                    GetStyle().Placement = NameWrapper.FromKey(CacheKey.Inline);
                }
                else if (value == PlacementTypes.PlacementKind.PlacementStart)
                {
                    GetStyle().Placement = NameWrapper.FromKey(CacheKey.Start);
                }
                else if (value == PlacementTypes.PlacementKind.PlacementEnd)
                {
                    GetStyle().Placement = NameWrapper.FromKey(CacheKey.End);
                }
                else if (value == PlacementTypes.PlacementKind.PlacementBefore)
                {
                    // A value matching none of the five members falls through every branch and
                    // leaves the stored placement as it was.
                    GetStyle().Placement = NameWrapper.FromKey(CacheKey.Before);
                }
            }
        }

        /// <summary>
        /// The stored symbols are direction-neutral while the enum uses left and right. Start reads
        /// as TextAlignLeft and End as TextAlignRight, and the setter maps them back the same way.
        /// </summary>
        public TextAlignTypes.TextAlignment? TextAlign
        {
            get
            {
                if (GetStyle().TextAlign == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().TextAlign.Value.Symbol;
                    if (token == CacheKey.Start)
                    {
                        return TextAlignTypes.TextAlignment.TextAlignLeft;
                    }
                    else if (token == CacheKey.Center)
                    {
                        return TextAlignTypes.TextAlignment.TextAlignCenter;
                    }
                    else if (token == CacheKey.End)
                    {
                        return TextAlignTypes.TextAlignment.TextAlignRight;
                    }
                    else if (token == CacheKey.Justify)
                    {
                        return TextAlignTypes.TextAlignment.TextAlignJustify;
                    }
                    else
                    {
                        // Any other symbol, for example Middle, is not a text alignment and makes
                        // the getter throw. The message includes the symbol's name.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907440457), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().TextAlign = null;
                }
                else if (value == TextAlignTypes.TextAlignment.TextAlignLeft)
                {
                    // Left is written as the Start symbol, not a separate left symbol, so reading
                    // it back yields TextAlignLeft again through the Start branch.
                    GetStyle().TextAlign = NameWrapper.FromKey(CacheKey.Start);
                }
                else if (value == TextAlignTypes.TextAlignment.TextAlignCenter)
                {
                    GetStyle().TextAlign = NameWrapper.FromKey(CacheKey.Center);
                }
                else if (value == TextAlignTypes.TextAlignment.TextAlignRight)
                {
                    GetStyle().TextAlign = NameWrapper.FromKey(CacheKey.End);
                }
                else if (value == TextAlignTypes.TextAlignment.TextAlignJustify)
                {
                    GetStyle().TextAlign = NameWrapper.FromKey(CacheKey.Justify);
                }
            }
        }

        /// <summary>
        /// Block alignment uses the Before, Middle, After and Justify symbols. Each maps one-to-one
        /// to a BlockAlignment member in both directions.
        /// </summary>
        public BlockAlignTypes.BlockAlignment? BlockAlign
        {
            get
            {
                if (GetStyle().BlockAlign == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().BlockAlign.Value.Symbol;
                    if (token == CacheKey.Before)
                    {
                        return BlockAlignTypes.BlockAlignment.BlockAlignBefore;
                    }
                    else if (token == CacheKey.Middle)
                    {
                        return BlockAlignTypes.BlockAlignment.BlockAlignMiddle;
                    }
                    else if (token == CacheKey.After)
                    {
                        return BlockAlignTypes.BlockAlignment.BlockAlignAfter;
                    }
                    else if (token == CacheKey.Justify)
                    {
                        return BlockAlignTypes.BlockAlignment.BlockAlignJustify;
                    }
                    else
                    {
                        // An unlisted symbol, for example Center, is rejected with an exception
                        // whose message includes the symbol's name.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480776072), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().BlockAlign = null;
                }
                else if (value == BlockAlignTypes.BlockAlignment.BlockAlignBefore)
                {
                    GetStyle().BlockAlign = NameWrapper.FromKey(CacheKey.Before);
                }
                else if (value == BlockAlignTypes.BlockAlignment.BlockAlignMiddle)
                {
                    GetStyle().BlockAlign = NameWrapper.FromKey(CacheKey.Middle);
                }
                else if (value == BlockAlignTypes.BlockAlignment.BlockAlignAfter)
                {
                    GetStyle().BlockAlign = NameWrapper.FromKey(CacheKey.After);
                }
                else if (value == BlockAlignTypes.BlockAlignment.BlockAlignJustify)
                {
                    GetStyle().BlockAlign = NameWrapper.FromKey(CacheKey.Justify);
                }
            }
        }

        /// <summary>
        /// The enum's Before, Middle and After are stored as the Start, Center and End symbols. For
        /// example, setting InlineAlignMiddle writes Center, and reading Center gives
        /// InlineAlignMiddle back.
        /// </summary>
        public InlineAlignTypes.InlineAlignment? InlineAlign
        {
            get
            {
                if (GetStyle().InlineAlign == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().InlineAlign.Value.Symbol;
                    if (token == CacheKey.Start)
                    {
                        return InlineAlignTypes.InlineAlignment.InlineAlignBefore;
                    }
                    else if (token == CacheKey.Center)
                    {
                        return InlineAlignTypes.InlineAlignment.InlineAlignMiddle;
                    }
                    else if (token == CacheKey.End)
                    {
                        return InlineAlignTypes.InlineAlignment.InlineAlignAfter;
                    }
                    else
                    {
                        // Only three symbols are accepted, so a stored Justify or Before symbol
                        // throws here even though other properties accept them.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33148120), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().InlineAlign = null;
                }
                else if (value == InlineAlignTypes.InlineAlignment.InlineAlignBefore)
                {
                    GetStyle().InlineAlign = NameWrapper.FromKey(CacheKey.Start);
                }
                else if (value == InlineAlignTypes.InlineAlignment.InlineAlignMiddle)
                {
                    GetStyle().InlineAlign = NameWrapper.FromKey(CacheKey.Center);
                }
                else if (value == InlineAlignTypes.InlineAlignment.InlineAlignAfter)
                {
                    GetStyle().InlineAlign = NameWrapper.FromKey(CacheKey.End);
                }
            }
        }

        /// <summary>
        /// Ruby alignment accepts five symbols. Distribute pairs with RubyAlignDistributeSpace, and
        /// the rest pair by matching names.
        /// </summary>
        public RubyAlignTypes.RubyAlignment? RubyAlign
        {
            get
            {
                if (GetStyle().RubyAlign == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().RubyAlign.Value.Symbol;
                    if (token == CacheKey.Start)
                    {
                        return RubyAlignTypes.RubyAlignment.RubyAlignStart;
                    }
                    else if (token == CacheKey.Center)
                    {
                        return RubyAlignTypes.RubyAlignment.RubyAlignCenter;
                    }
                    else if (token == CacheKey.End)
                    {
                        return RubyAlignTypes.RubyAlignment.RubyAlignEnd;
                    }
                    else if (token == CacheKey.Justify)
                    {
                        return RubyAlignTypes.RubyAlignment.RubyAlignJustify;
                    }
                    else if (token == CacheKey.Distribute)
                    {
                        return RubyAlignTypes.RubyAlignment.RubyAlignDistributeSpace;
                    }
                    else
                    {
                        // Any symbol outside those five makes the getter throw, with the symbol's
                        // name in the message.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408238387), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().RubyAlign = null;
                }
                else if (value == RubyAlignTypes.RubyAlignment.RubyAlignStart)
                {
                    GetStyle().RubyAlign = NameWrapper.FromKey(CacheKey.Start);
                }
                else if (value == RubyAlignTypes.RubyAlignment.RubyAlignCenter)
                {
                    GetStyle().RubyAlign = NameWrapper.FromKey(CacheKey.Center);
                }
                else if (value == RubyAlignTypes.RubyAlignment.RubyAlignEnd)
                {
                    GetStyle().RubyAlign = NameWrapper.FromKey(CacheKey.End);
                }
                else if (value == RubyAlignTypes.RubyAlignment.RubyAlignJustify)
                {
                    GetStyle().RubyAlign = NameWrapper.FromKey(CacheKey.Justify);
                }
                else if (value == RubyAlignTypes.RubyAlignment.RubyAlignDistributeSpace)
                {
                    GetStyle().RubyAlign = NameWrapper.FromKey(CacheKey.Distribute);
                }
            }
        }

        /// <summary>
        /// Before, After and Inline map by name. RubyPositionInterCharacter is stored as the
        /// Warichu symbol, and reading Warichu gives RubyPositionInterCharacter.
        /// </summary>
        public RubyPositionTypes.RubyPosition? RubyPosition
        {
            get
            {
                if (GetStyle().RubyPosition == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().RubyPosition.Value.Symbol;
                    if (token == CacheKey.Before)
                    {
                        return RubyPositionTypes.RubyPosition.RubyPositionBefore;
                    }
                    else if (token == CacheKey.After)
                    {
                        return RubyPositionTypes.RubyPosition.RubyPositionAfter;
                    }
                    else if (token == CacheKey.Warichu)
                    {
                        return RubyPositionTypes.RubyPosition.RubyPositionInterCharacter;
                    }
                    else if (token == CacheKey.Inline)
                    {
                        return RubyPositionTypes.RubyPosition.RubyPositionInline;
                    }
                    else
                    {
                        // An unlisted symbol makes the getter throw, with the symbol's name in the
                        // message.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046571284), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().RubyPosition = null;
                }
                else if (value == RubyPositionTypes.RubyPosition.RubyPositionBefore)
                {
                    GetStyle().RubyPosition = NameWrapper.FromKey(CacheKey.Before);
                }
                else if (value == RubyPositionTypes.RubyPosition.RubyPositionAfter)
                {
                    GetStyle().RubyPosition = NameWrapper.FromKey(CacheKey.After);
                }
                else if (value == RubyPositionTypes.RubyPosition.RubyPositionInterCharacter)
                {
                    // InterCharacter has no symbol of its own, so it is written as Warichu, which
                    // the getter turns back into InterCharacter.
                    GetStyle().RubyPosition = NameWrapper.FromKey(CacheKey.Warichu);
                }
                else if (value == RubyPositionTypes.RubyPosition.RubyPositionInline)
                {
                    GetStyle().RubyPosition = NameWrapper.FromKey(CacheKey.Inline);
                }
            }
        }

        /// <summary>
        /// Three writing modes are recognised, LrTb, RlTb and TbRl, each stored under the symbol of
        /// the same name.
        /// </summary>
        public WritingModeTypes.WritingMode? WritingMode
        {
            get
            {
                if (GetStyle().WritingMode == null)
                {
                    return null;
                }
                else
                {
                    CacheKey token = GetStyle().WritingMode.Value.Symbol;
                    if (token == CacheKey.LrTb)
                    {
                        return WritingModeTypes.WritingMode.WritingModeLrTb;
                    }
                    else if (token == CacheKey.RlTb)
                    {
                        return WritingModeTypes.WritingMode.WritingModeRlTb;
                    }
                    else if (token == CacheKey.TbRl)
                    {
                        return WritingModeTypes.WritingMode.WritingModeTbRl;
                    }
                    else
                    {
                        // Any other stored writing-mode symbol makes the getter throw, with the
                        // symbol's name in the message.
                        throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311308172), token?.Name, SingletonHolder101.Instance4));
                    }
                }
            }

            set
            {
                if (value == null)
                {
                    GetStyle().WritingMode = null;
                }
                else if (value == WritingModeTypes.WritingMode.WritingModeLrTb)
                {
                    GetStyle().WritingMode = NameWrapper.FromKey(CacheKey.LrTb);
                }
                else if (value == WritingModeTypes.WritingMode.WritingModeRlTb)
                {
                    GetStyle().WritingMode = NameWrapper.FromKey(CacheKey.RlTb);
                }
                else if (value == WritingModeTypes.WritingMode.WritingModeTbRl)
                {
                    GetStyle().WritingMode = NameWrapper.FromKey(CacheKey.TbRl);
                }
            }
        }

        /// <summary>
        /// The stored width may hold something other than a number. The getter returns a value only
        /// when it is a NumberNode; otherwise it returns null, the same as an unset width.
        /// </summary>
        public double? Width
        {
            get
            {
                if (GetStyle().Width == null)
                {
                    return null;
                }
                else if ((object)GetStyle().Width is NumberNode)
                {
                    return ((NumberNode)(object)GetStyle().Width).Number.GetDoubleValue();
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // The setter always writes a NumberNode, or clears the entry on null. A width set
                // here therefore always reads back as a number.
                GetStyle().Width = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Same rule as Width: only a NumberNode yields a value, and any other stored form reads as
        /// null.
        /// </summary>
        public double? Height
        {
            get
            {
                if (GetStyle().Height == null)
                {
                    return null;
                }
                else if ((object)GetStyle().Height is NumberNode)
                {
                    return ((NumberNode)(object)GetStyle().Height).Number.GetDoubleValue();
                }
                else
                {
                    return null;
                }
            }

            set
            {
                GetStyle().Height = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Same nullable round trip as the indents. Null removes the spacing entry, so it is
        /// distinct from 0.
        /// </summary>
        public double? SpaceBefore
        {
            get
            {
                return GetStyle().SpaceBefore != null ? GetStyle().SpaceBefore.Number.GetDoubleValue() : (double?)null;
            }
            set
            {
                GetStyle().SpaceBefore = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Same nullable round trip as SpaceBefore, applied to the space after the block.
        /// </summary>
        public double? SpaceAfter
        {
            get
            {
                return GetStyle().SpaceAfter != null ? GetStyle().SpaceAfter.Number.GetDoubleValue() : (double?)null;
            }
            set
            {
                GetStyle().SpaceAfter = value == null ? null : NumberNode.FromDouble(value.Value);
            }
        }

        /// <summary>
        /// Every accessor reaches the style through this method. The as-cast yields null instead of
        /// throwing if the wrapped object is not a TextStyle, and the accessors would then fail
        /// with NullReferenceException.
        /// </summary>
        private TextStyle GetStyle()
        {
            return (object)wrappedObject as TextStyle;
        }
    }
}
