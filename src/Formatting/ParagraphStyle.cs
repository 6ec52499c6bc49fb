#pragma warning disable CS0108, CS1591

namespace Formatting
{
    /// <summary>
    /// A block format object.
    /// </summary>
    internal class ParagraphStyle : ec7q8bJNPd5Ne0kbFSu.StyleBase
    {
        /// <summary>
        /// Returns the block format object attached to the property bag, creating it on first use.
        /// </summary>
        /// <returns>The block format object of the property bag.</returns>
        internal static ParagraphStyle Wrap(jNoobkLGJT7FeGpQm8q.PropertyBag bag)
        {
            // The bag is asked for its attached object first, so a wrapper is created only when
            // kmMeTilf6v reports none.
            if (bag.kmMeTilf6v() == null)
            {
                // The new wrapper is handed to the bag through vatev14Sgi, so later calls to Wrap
                // for the same bag can find it through kmMeTilf6v.
                bag.vatev14Sgi(new ParagraphStyle(bag));
            }

            // The result is read back through kmMeTilf6v rather than returned directly, so the
            // caller gets whatever object the bag reports. If that object is not a ParagraphStyle,
            // the cast throws InvalidCastException.
            return (ParagraphStyle)bag.kmMeTilf6v();
        }

        /// <summary>
        /// Returns the wrapper for the bag produced by PropertyBag.VLyG6Tu1w4, going through Wrap
        /// so the same attach-on-first-use rule applies. Two calls yield the same wrapper only if
        /// VLyG6Tu1w4 returns the same bag both times.
        /// </summary>
        public static ParagraphStyle GetDefault()
        {
            return Wrap(jNoobkLGJT7FeGpQm8q.PropertyBag.VLyG6Tu1w4());
        }

        /// <summary>
        /// Private so that Wrap is the only way to create an instance, which keeps creation tied to
        /// the bag check.
        /// </summary>
        private ParagraphStyle(jNoobkLGJT7FeGpQm8q.PropertyBag bag)
            : base(bag)
        {
        }

        /// <summary>
        /// Gets the rectangle (BBox) wholly enclosing all content in this element. The interpretation of this attribute depends on the element type.
        /// </summary>
        public RectangleObjects.Lfay5NJCadpWafLGleJ GetBoundingBox()
        {
            // An empty BBox slot yields null instead of a wrapper around null.
            if (this.GetPropertyBag().BBox != null)
            {
                // The stored rectangle is wrapped on each call, so callers work through the
                // wrapper type instead of the bag's own representation.
                return RectangleObjects.Lfay5NJCadpWafLGleJ.Wrap(this.GetPropertyBag().BBox);
            }

            return null;
        }

        /// <summary>
        /// Sets the rectangle (BBox) wholly enclosing all content in this element.
        /// </summary>
        public void SetBoundingBox(RectangleObjects.Lfay5NJCadpWafLGleJ box)
        {
            // GetCore unwraps the caller's rectangle for storage; passing null clears the slot, so
            // a later GetBoundingBox returns null.
            this.GetPropertyBag().BBox = box == null ? null : box.GetCore();
        }

        /// <summary>
        /// This attribute (BackgroundColor) specifies the color of the background for all glyphs enclosed by this element. The interpretation of this attribute depends on the element type.
        /// </summary>
        public UUf5xkbiygqYkDP79LM.Color2 BackgroundColor
        {
            get
            {
                // An empty slot maps to null, so callers can tell an unset color from a set one.
                if (this.GetPropertyBag().BackgroundColor != null)
                {
                    // Color2.lTWz7anPwO wraps the raw stored color; this is the inverse direction
                    // of the yZWz869ccp call in the setter.
                    return UUf5xkbiygqYkDP79LM.Color2.lTWz7anPwO(this.GetPropertyBag().BackgroundColor);
                }

                return null;
            }

            // A null value clears the slot; otherwise yZWz869ccp converts the wrapper to the form
            // the bag stores.
            set => this.GetPropertyBag().BackgroundColor = value == null ? null : value.yZWz869ccp();
        }

        /// <summary>
        /// This attribute (BorderColor) specifies the border color of a rectangle wholly enclosing all content in this element. The interpretation of this attribute depends on the element type.
        /// </summary>
        public UUf5xkbiygqYkDP79LM.Color2 BorderColor
        {
            get
            {
                if (this.GetPropertyBag().BorderColor != null)
                {
                    // Same wrap-on-read step as BackgroundColor, applied to the BorderColor slot.
                    return UUf5xkbiygqYkDP79LM.Color2.lTWz7anPwO(this.GetPropertyBag().BorderColor);
                }

                return null;
            }

            // Mirrors the BackgroundColor setter: null clears the slot and a value is stored
            // through yZWz869ccp.
            set => this.GetPropertyBag().BorderColor = value == null ? null : value.yZWz869ccp();
        }

        /// <summary>
        /// This attribute (StartIndent) specifies the distance between the start edge of this element's allocation rectangle and the start edge of the content rectangle of this element.
        /// </summary>
        public double? StartIndent
        {
            get
            {
                // Unlike Width and Height, there is no type check here. The slot is used directly
                // as a length, and an empty slot returns null.
                if (this.GetPropertyBag().StartIndent != null)
                {
                    // The stored length is turned into a double by B81SGYxOv6 followed by
                    // h4YWE3DjSnP. This is the read side of Length.B5uSnlZDnc in the setter.
                    return this.GetPropertyBag().StartIndent.B81SGYxOv6().h4YWE3DjSnP();
                }

                return null;
            }

            // A null value removes the slot. A number is stored as a Length built by
            // Length.B5uSnlZDnc. The same pattern is used by every double-valued property in this
            // class.
            set => this.GetPropertyBag().StartIndent = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (EndIndent) specifies the distance between the end edge of this element's allocation rectangle and the end edge of the content rectangle of this element.
        /// </summary>
        public double? EndIndent
        {
            get
            {
                if (this.GetPropertyBag().EndIndent != null)
                {
                    // Same conversion as StartIndent, applied to the EndIndent slot.
                    return this.GetPropertyBag().EndIndent.B81SGYxOv6().h4YWE3DjSnP();
                }

                return null;
            }

            // Null clears EndIndent; any other number is stored as a Length from B5uSnlZDnc.
            set => this.GetPropertyBag().EndIndent = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (TextIndent) specifies the indent of the first line in a subsequent paragraph relative to the start indent.
        /// </summary>
        public double? TextIndent
        {
            get
            {
                if (this.GetPropertyBag().TextIndent != null)
                {
                    // Same conversion as StartIndent, applied to the TextIndent slot.
                    return this.GetPropertyBag().TextIndent.B81SGYxOv6().h4YWE3DjSnP();
                }

                return null;
            }

            // Null clears TextIndent; any other number is stored as a Length from B5uSnlZDnc.
            set => this.GetPropertyBag().TextIndent = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (Placement) specifies where a child element is placed relative to its containing element.
        /// </summary>
        public lObjm87Fe5euEHptyRs.Placement? Placement
        {
            get
            {
                // The enum-valued properties below all share one shape. A null slot gives null, a
                // known symbol gives an enum member, and any other symbol throws.
                if (this.GetPropertyBag().Placement == null)
                {
                    return null;
                }

                // The slot is turned into a key-name symbol through BKtSWDcv2y, and the chain of
                // comparisons below matches on that symbol alone.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().Placement.BKtSWDcv2y().Symbol;

                // The symbols are tested in a fixed order, and the first match returns. Each
                // symbol appears once in this chain, so the order does not change the result.
                if (symbol == PdfKeys.KeyNames.kqEWBdKawP)
                {
                    return lObjm87Fe5euEHptyRs.Placement.Block;
                }

                if (symbol == PdfKeys.KeyNames.POCd5Mj2Oj)
                {
                    return lObjm87Fe5euEHptyRs.Placement.Inline;
                }

                if (symbol == PdfKeys.KeyNames.GDLWthD7Nk)
                {
                    return lObjm87Fe5euEHptyRs.Placement.Before;
                }

                if (symbol == PdfKeys.KeyNames.mXY0gAAAVc)
                {
                    return lObjm87Fe5euEHptyRs.Placement.Start;
                }

                if (symbol == PdfKeys.KeyNames.spvmLbhsKG)
                {
                    return lObjm87Fe5euEHptyRs.Placement.End;
                }

                // A symbol outside the five handled ones is not turned into null. Instead the
                // getter throws, and the message includes the symbol's text.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the Placement entry, so the getter then returns null.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().Placement = null;
                    return;
                }

                // Each branch stores the key-name object that FontObject.kWbSPhp9y7 builds for the
                // matching symbol. For example, setting Placement.Block stores kqEWBdKawP, and
                // reading it back matches kqEWBdKawP and returns Block.
                if (value.Value == lObjm87Fe5euEHptyRs.Placement.Block)
                {
                    this.GetPropertyBag().Placement = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.kqEWBdKawP);
                    return;
                }

                if (value.Value == lObjm87Fe5euEHptyRs.Placement.Inline)
                {
                    this.GetPropertyBag().Placement = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.POCd5Mj2Oj);
                    return;
                }

                if (value.Value == lObjm87Fe5euEHptyRs.Placement.Before)
                {
                    this.GetPropertyBag().Placement = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.GDLWthD7Nk);
                    return;
                }

                if (value.Value == lObjm87Fe5euEHptyRs.Placement.Start)
                {
                    this.GetPropertyBag().Placement = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.mXY0gAAAVc);
                    return;
                }

                if (value.Value == lObjm87Fe5euEHptyRs.Placement.End)
                {
                    // This is the last branch, so no return follows. An enum value that none of
                    // the branches handle leaves the existing slot unchanged, and no exception is
                    // thrown.
                    this.GetPropertyBag().Placement = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.spvmLbhsKG);
                }
            }
        }

        /// <summary>
        /// This attribute (TextAlign) specifies the alignment of lines inside the element's content rectangle.
        /// </summary>
        public ul2piFJhY2kmM0iDy4A.TextAlignment? TextAlign
        {
            get
            {
                // An unset TextAlign reads as null rather than as a default alignment.
                if (this.GetPropertyBag().TextAlign == null)
                {
                    return null;
                }

                // Same symbol lookup as in Placement; the symbol mXY0gAAAVc maps to Start here as
                // it does in InlineAlign and RubyAlign.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().TextAlign.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.mXY0gAAAVc)
                {
                    return ul2piFJhY2kmM0iDy4A.TextAlignment.Start;
                }

                if (symbol == PdfKeys.KeyNames.Rh26hvMPBH)
                {
                    return ul2piFJhY2kmM0iDy4A.TextAlignment.Center;
                }

                if (symbol == PdfKeys.KeyNames.spvmLbhsKG)
                {
                    return ul2piFJhY2kmM0iDy4A.TextAlignment.End;
                }

                if (symbol == PdfKeys.KeyNames.fFrdHoaNUl)
                {
                    return ul2piFJhY2kmM0iDy4A.TextAlignment.Justify;
                }

                // Any stored symbol other than the four alignment symbols makes the getter throw.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // Null clears the slot, which the getter then reports as null.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().TextAlign = null;
                    return;
                }

                // For example, setting TextAlignment.Center takes the second branch and stores
                // Rh26hvMPBH, and the getter maps Rh26hvMPBH back to Center.
                if (value.Value == ul2piFJhY2kmM0iDy4A.TextAlignment.Start)
                {
                    this.GetPropertyBag().TextAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.mXY0gAAAVc);
                    return;
                }

                if (value.Value == ul2piFJhY2kmM0iDy4A.TextAlignment.Center)
                {
                    this.GetPropertyBag().TextAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.Rh26hvMPBH);
                    return;
                }

                if (value.Value == ul2piFJhY2kmM0iDy4A.TextAlignment.End)
                {
                    this.GetPropertyBag().TextAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.spvmLbhsKG);
                    return;
                }

                if (value.Value == ul2piFJhY2kmM0iDy4A.TextAlignment.Justify)
                {
                    // An enum value outside the four handled cases falls through with no
                    // assignment, so the previous TextAlign stays in place.
                    this.GetPropertyBag().TextAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.fFrdHoaNUl);
                }
            }
        }

        /// <summary>
        /// This attribute (BlockAlign) specifies the block-progression direction alignment of lines if the height of the element's content rectangle is greater than the block-progression extent required to show the glyphs.
        /// </summary>
        public DZq9rDIF2cQBRuZ3hKE.BlockAlignment? BlockAlign
        {
            get
            {
                if (this.GetPropertyBag().BlockAlign == null)
                {
                    return null;
                }

                // BlockAlign reuses fFrdHoaNUl for Justify and GDLWthD7Nk for Before, the same
                // symbols that TextAlign and Placement use for those words.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().BlockAlign.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.GDLWthD7Nk)
                {
                    return DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Before;
                }

                if (symbol == PdfKeys.KeyNames.k9gAkTDQna)
                {
                    return DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Middle;
                }

                if (symbol == PdfKeys.KeyNames.UhmWaacVE7)
                {
                    return DZq9rDIF2cQBRuZ3hKE.BlockAlignment.After;
                }

                if (symbol == PdfKeys.KeyNames.fFrdHoaNUl)
                {
                    return DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Justify;
                }

                // An unrecognized block alignment symbol throws instead of returning null.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the BlockAlign entry.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().BlockAlign = null;
                    return;
                }

                if (value.Value == DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Before)
                {
                    this.GetPropertyBag().BlockAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.GDLWthD7Nk);
                    return;
                }

                if (value.Value == DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Middle)
                {
                    this.GetPropertyBag().BlockAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.k9gAkTDQna);
                    return;
                }

                if (value.Value == DZq9rDIF2cQBRuZ3hKE.BlockAlignment.After)
                {
                    this.GetPropertyBag().BlockAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.UhmWaacVE7);
                    return;
                }

                if (value.Value == DZq9rDIF2cQBRuZ3hKE.BlockAlignment.Justify)
                {
                    // If no branch matches, nothing is written, so the slot keeps its earlier
                    // value.
                    this.GetPropertyBag().BlockAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.fFrdHoaNUl);
                }
            }
        }

        /// <summary>
        /// This attribute (InlineAlign) specifies the inline progression direction alignment of lines if the width of the element's content rectangle is greater than the inline-progression extent required to show the glyphs.
        /// </summary>
        public Q9DcMa7nu25w3kDHQFA.InlineAlignment? InlineAlign
        {
            get
            {
                if (this.GetPropertyBag().InlineAlign == null)
                {
                    return null;
                }

                // InlineAlign accepts only the three symbols below. A stored justify symbol is not
                // among them, so it would reach the throw.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().InlineAlign.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.mXY0gAAAVc)
                {
                    return Q9DcMa7nu25w3kDHQFA.InlineAlignment.Start;
                }

                if (symbol == PdfKeys.KeyNames.Rh26hvMPBH)
                {
                    return Q9DcMa7nu25w3kDHQFA.InlineAlignment.Center;
                }

                if (symbol == PdfKeys.KeyNames.spvmLbhsKG)
                {
                    return Q9DcMa7nu25w3kDHQFA.InlineAlignment.End;
                }

                // Any symbol other than the start, center and end symbols causes the getter to
                // throw.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the InlineAlign entry.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().InlineAlign = null;
                    return;
                }

                if (value.Value == Q9DcMa7nu25w3kDHQFA.InlineAlignment.Start)
                {
                    this.GetPropertyBag().InlineAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.mXY0gAAAVc);
                    return;
                }

                if (value.Value == Q9DcMa7nu25w3kDHQFA.InlineAlignment.Center)
                {
                    this.GetPropertyBag().InlineAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.Rh26hvMPBH);
                    return;
                }

                if (value.Value == Q9DcMa7nu25w3kDHQFA.InlineAlignment.End)
                {
                    // An unhandled enum value falls through with no assignment, so the slot keeps
                    // its earlier value.
                    this.GetPropertyBag().InlineAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.spvmLbhsKG);
                }
            }
        }

        /// <summary>
        /// This attribute (RubyAlign) specifies the alignment of a ruby element's child rt elements or its child rbs elements.
        /// </summary>
        public I9R8QCJ1QKSTE5gN224.RubyAlignment? RubyAlign
        {
            get
            {
                if (this.GetPropertyBag().RubyAlign == null)
                {
                    return null;
                }

                // RubyAlign recognizes five symbols, the most of any property here. The fifth,
                // kJfmD0mPsc, stands for Distribute.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().RubyAlign.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.mXY0gAAAVc)
                {
                    return I9R8QCJ1QKSTE5gN224.RubyAlignment.Start;
                }

                if (symbol == PdfKeys.KeyNames.Rh26hvMPBH)
                {
                    return I9R8QCJ1QKSTE5gN224.RubyAlignment.Center;
                }

                if (symbol == PdfKeys.KeyNames.spvmLbhsKG)
                {
                    return I9R8QCJ1QKSTE5gN224.RubyAlignment.End;
                }

                if (symbol == PdfKeys.KeyNames.fFrdHoaNUl)
                {
                    return I9R8QCJ1QKSTE5gN224.RubyAlignment.Justify;
                }

                if (symbol == PdfKeys.KeyNames.kJfmD0mPsc)
                {
                    return I9R8QCJ1QKSTE5gN224.RubyAlignment.Distribute;
                }

                // A symbol that none of the five comparisons match makes the getter throw.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the RubyAlign entry.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().RubyAlign = null;
                    return;
                }

                if (value.Value == I9R8QCJ1QKSTE5gN224.RubyAlignment.Start)
                {
                    this.GetPropertyBag().RubyAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.mXY0gAAAVc);
                    return;
                }

                if (value.Value == I9R8QCJ1QKSTE5gN224.RubyAlignment.Center)
                {
                    this.GetPropertyBag().RubyAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.Rh26hvMPBH);
                    return;
                }

                if (value.Value == I9R8QCJ1QKSTE5gN224.RubyAlignment.End)
                {
                    this.GetPropertyBag().RubyAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.spvmLbhsKG);
                    return;
                }

                if (value.Value == I9R8QCJ1QKSTE5gN224.RubyAlignment.Justify)
                {
                    this.GetPropertyBag().RubyAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.fFrdHoaNUl);
                    return;
                }

                if (value.Value == I9R8QCJ1QKSTE5gN224.RubyAlignment.Distribute)
                {
                    // This is the last branch. Any other enum value leaves the slot as it was.
                    this.GetPropertyBag().RubyAlign = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.kJfmD0mPsc);
                }
            }
        }

        /// <summary>
        /// This attribute (RubyPosition) specifies the position of a ruby element with respect to its base element.
        /// </summary>
        public aYaBfpJJHrNEtKPj3h4.RubyPosition? RubyPosition
        {
            get
            {
                if (this.GetPropertyBag().RubyPosition == null)
                {
                    return null;
                }

                // RubyPosition reuses the Before and After symbols that BlockAlign uses.
                // Jbir2hBVxG and POCd5Mj2Oj cover its other two members.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().RubyPosition.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.GDLWthD7Nk)
                {
                    return aYaBfpJJHrNEtKPj3h4.RubyPosition.Before;
                }

                if (symbol == PdfKeys.KeyNames.UhmWaacVE7)
                {
                    return aYaBfpJJHrNEtKPj3h4.RubyPosition.After;
                }

                if (symbol == PdfKeys.KeyNames.Jbir2hBVxG)
                {
                    return aYaBfpJJHrNEtKPj3h4.RubyPosition.Inter;
                }

                if (symbol == PdfKeys.KeyNames.POCd5Mj2Oj)
                {
                    return aYaBfpJJHrNEtKPj3h4.RubyPosition.Outside;
                }

                // A symbol other than the four handled here makes the getter throw.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the RubyPosition entry.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().RubyPosition = null;
                    return;
                }

                if (value.Value == aYaBfpJJHrNEtKPj3h4.RubyPosition.Before)
                {
                    this.GetPropertyBag().RubyPosition = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.GDLWthD7Nk);
                    return;
                }

                if (value.Value == aYaBfpJJHrNEtKPj3h4.RubyPosition.After)
                {
                    this.GetPropertyBag().RubyPosition = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.UhmWaacVE7);
                    return;
                }

                if (value.Value == aYaBfpJJHrNEtKPj3h4.RubyPosition.Inter)
                {
                    this.GetPropertyBag().RubyPosition = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.Jbir2hBVxG);
                    return;
                }

                if (value.Value == aYaBfpJJHrNEtKPj3h4.RubyPosition.Outside)
                {
                    // An enum value without a branch is ignored, and the previous slot value
                    // stays.
                    this.GetPropertyBag().RubyPosition = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.POCd5Mj2Oj);
                }
            }
        }

        /// <summary>
        /// This attribute (WritingMode) specifies the predominant writing direction of the immediate content arranged by this element.
        /// </summary>
        public wC7kHfOwvbPi5EcPQqd.WritingDirection? WritingMode
        {
            get
            {
                if (this.GetPropertyBag().WritingMode == null)
                {
                    return null;
                }

                // Three writing directions are recognized, each with its own symbol. No other
                // property in this class uses these symbols.
                PdfKeys.KeyNames symbol = this.GetPropertyBag().WritingMode.BKtSWDcv2y().Symbol;

                if (symbol == PdfKeys.KeyNames.c6ddJtg7RN)
                {
                    return wC7kHfOwvbPi5EcPQqd.WritingDirection.LRTB;
                }

                if (symbol == PdfKeys.KeyNames.Vu00a3hrQI)
                {
                    return wC7kHfOwvbPi5EcPQqd.WritingDirection.RLTB;
                }

                if (symbol == PdfKeys.KeyNames.ktxyMSaLVm)
                {
                    return wC7kHfOwvbPi5EcPQqd.WritingDirection.TBRL;
                }

                // A symbol outside the three directions makes the getter throw.
                throw new System.Exception("unsupported enum value of " + symbol);
            }

            set
            {
                // A null value removes the WritingMode entry.
                if (!value.HasValue)
                {
                    this.GetPropertyBag().WritingMode = null;
                    return;
                }

                if (value.Value == wC7kHfOwvbPi5EcPQqd.WritingDirection.LRTB)
                {
                    this.GetPropertyBag().WritingMode = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.c6ddJtg7RN);
                    return;
                }

                if (value.Value == wC7kHfOwvbPi5EcPQqd.WritingDirection.RLTB)
                {
                    this.GetPropertyBag().WritingMode = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.Vu00a3hrQI);
                    return;
                }

                if (value.Value == wC7kHfOwvbPi5EcPQqd.WritingDirection.TBRL)
                {
                    // Enum values other than the three directions fall through without any write.
                    this.GetPropertyBag().WritingMode = RnoylvjjEWCpIwpwd94.FontObject.kWbSPhp9y7(PdfKeys.KeyNames.ktxyMSaLVm);
                }
            }
        }

        /// <summary>
        /// This attribute (Width) specifies the width of the allocation rectangle of an element.
        /// </summary>
        public double? Width
        {
            get
            {
                if (this.GetPropertyBag().Width == null)
                {
                    return null;
                }

                // Width is the only property type-tested before conversion, together with Height.
                // The slot may hold an object that is not a Length.
                if (this.GetPropertyBag().Width is TTQISPjPNRZR6qsnH37.Length)
                {
                    return ((TTQISPjPNRZR6qsnH37.Length)this.GetPropertyBag().Width).B81SGYxOv6().h4YWE3DjSnP();
                }
                else
                {
                    // An object that is not a Length is reported as null, not as an error, so a
                    // reader cannot tell it apart from an unset slot.
                    return null;
                }
            }

            // The setter always stores a Length or null, so values written through this property
            // always pass the getter's type test.
            set => this.GetPropertyBag().Width = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (Height) specifies the height of the allocation rectangle of an element.
        /// </summary>
        public double? Height
        {
            get
            {
                if (this.GetPropertyBag().Height == null)
                {
                    return null;
                }

                // Same type test as Width. Only a Length is converted, and anything else reads as
                // null.
                if (this.GetPropertyBag().Height is TTQISPjPNRZR6qsnH37.Length)
                {
                    return ((TTQISPjPNRZR6qsnH37.Length)this.GetPropertyBag().Height).B81SGYxOv6().h4YWE3DjSnP();
                }
                else
                {
                    return null;
                }
            }

            // As with Width, only a Length or null is ever written.
            set => this.GetPropertyBag().Height = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (SpaceBefore) specifies the minimum space between the border edge of this element's allocation rectangle in this direction and the corresponding border edge of the preceding sibling of this element.
        /// </summary>
        public double? SpaceBefore
        {
            get
            {
                if (this.GetPropertyBag().SpaceBefore == null)
                {
                    return null;
                }

                // SpaceBefore is converted without a type check, like the indents, through
                // B81SGYxOv6 and then h4YWE3DjSnP.
                return this.GetPropertyBag().SpaceBefore.B81SGYxOv6().h4YWE3DjSnP();
            }

            // Null clears SpaceBefore; any other number is stored as a Length from B5uSnlZDnc.
            set => this.GetPropertyBag().SpaceBefore = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// This attribute (SpaceAfter) specifies the minimum space between the border edge of this element's allocation rectangle in this direction and the corresponding border edge of the following sibling of this element.
        /// </summary>
        public double? SpaceAfter
        {
            get
            {
                if (this.GetPropertyBag().SpaceAfter == null)
                {
                    return null;
                }

                // Same conversion as SpaceBefore, applied to the SpaceAfter slot.
                return this.GetPropertyBag().SpaceAfter.B81SGYxOv6().h4YWE3DjSnP();
            }

            // Null clears SpaceAfter; any other number is stored as a Length from B5uSnlZDnc.
            set => this.GetPropertyBag().SpaceAfter = !value.HasValue ? null : TTQISPjPNRZR6qsnH37.Length.B5uSnlZDnc(value.Value);
        }

        /// <summary>
        /// Every accessor in the class goes through this helper and makes a fresh call for each
        /// slot access. It does not cache the bag.
        /// </summary>
        private jNoobkLGJT7FeGpQm8q.PropertyBag GetPropertyBag()
        {
            // The `as` cast yields null when the inherited member GSA8leGNKt9 is not a
            // PropertyBag. Any accessor would then throw NullReferenceException at its first slot
            // access.
            return this.GSA8leGNKt9 as jNoobkLGJT7FeGpQm8q.PropertyBag;
        }
    }
}
#pragma warning restore CS0108, CS1591
