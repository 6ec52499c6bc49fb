/*
 * Builds a sequence of content operations one call at a time. Each public method other than Writer
 * wraps its arguments as PdfCore.IElement operands and pairs them with a string fetched from
 * Localization.StringResources by a numeric key. It then hands exactly one new Operation to the
 * single ContentWriter the builder owns. Nothing is read back, so the order of calls is exactly
 * the order in which operations reach the writer. Numeric operands take two routes: coordinates,
 * widths and matrix values always become IFormField, while colour components and glyph adjustments
 * go through ToNumber, which turns whole values into PdfNumbers.IMarkup integers.
 */
#region usings

using System;

#endregion

namespace Rendering
{
    #region PdfContentBuilder

    /// <summary>
    /// None of the methods looks at what was written earlier, so any pairing or ordering between
    /// operations, such as matching begin and end calls or save and restore calls, is left entirely
    /// to the caller.
    /// </summary>
    internal sealed class PdfContentBuilder
    {
        #region Variables / Constructor

        /// <summary>
        /// Set once in the constructor and never replaced, so every operation this builder produces
        /// goes to the same writer for the builder's whole lifetime.
        /// </summary>
        private readonly ContentWriter contentWriter;

        public PdfContentBuilder()
        {
            contentWriter = new ContentWriter();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the field itself on every call; the builder keeps passing later operations to
        /// that same writer after the caller has obtained it.
        /// </summary>
        public ContentWriter Writer()
        {
            return contentWriter;
        }

        /// <summary>
        /// This is the shape of every method below that takes no arguments: a new Operation built
        /// only from the resource string for its key, with no operand array.
        /// </summary>
        public void SaveState()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69092)));
        }

        public void RestoreState()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(68934)));
        }

        public void BeginText()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75068)));
        }

        public void EndText()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75060)));
        }

        /// <summary>
        /// Sends two operands in fixed order: the name wrapped as a PdfNameObjects.DictEntry, then
        /// the dictionary itself. SetNamedObject uses the same resource key and differs only in
        /// taking a DictEntry as the second operand.
        /// </summary>
        public void SetNamedResource(string name, PdfDictionaries.PdfDictionary dictionary)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75300),
                                    new PdfCore.IElement[]
                                        {
                                            new PdfNameObjects.DictEntry(name),
                                            dictionary,
                                           }));
        }

        public void SetNamedObject(string name, PdfNameObjects.DictEntry value)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75300),
                                    new PdfCore.IElement[]
                                        {
                                            new PdfNameObjects.DictEntry(name),
                                            value,
                                           }));
        }

        /// <summary>
        /// The text is wrapped in a PdfNameObjects.DictEntry, the same wrapper this class uses for
        /// names, rather than in a ByteString.
        /// </summary>
        public void SetComment(string text)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75272),
                                    new PdfCore.IElement[]{new PdfNameObjects.DictEntry(text)}));
        }

        public void ClosePath()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75084)));
        }

        public void Stroke()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75318)));
        }

        /// <summary>
        /// Writes six IFormField operands in parameter order, X before Y: first, second, then end.
        /// For example, (1,2), (3,4), (5,6) yields 1 2 3 4 5 6. Operands are bound by position, so
        /// swapping arguments changes the output.
        /// </summary>
        public void CurveTo(Point2D first,
                                Point2D second,
                                Point2D end)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69098),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(first.X),
                                            new IFormField(first.Y),
                                            new IFormField(second.X),
                                            new IFormField(second.Y),
                                            new IFormField(end.X),
                                            new IFormField(end.Y)
                                           }));
        }

        /// <summary>
        /// Sends the matrix members A through F in that order as six IFormField operands.
        /// SetTextMatrix builds an identical operand list under a different resource key.
        /// </summary>
        public void TransformMatrix(AffineMatrix matrix)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75036),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(matrix.A),
                                            new IFormField(matrix.B),
                                            new IFormField(matrix.C),
                                            new IFormField(matrix.D),
                                            new IFormField(matrix.E),
                                            new IFormField(matrix.F),
                                           }));
        }

        /// <summary>
        /// The caller supplies a ready-made DictEntry, which is passed through unchanged as the
        /// sole operand.
        /// </summary>
        public void UseFont(PdfNameObjects.DictEntry font)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(38860),
                                    new PdfCore.IElement[]{font}));
        }

        /// <summary>
        /// UseGraphicsState, SetNamedState and SetExtGState each pass one DictEntry through
        /// unchanged but under three different resource keys. Choosing the wrong method changes the
        /// emitted operation even though the operands are identical.
        /// </summary>
        public void UseGraphicsState(PdfNameObjects.DictEntry state)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75212),
                                    new PdfCore.IElement[]{state}));
        }

        /// <summary>
        /// Builds a fresh PdfArrays.PdfArray with one IFormField per entry of dashes, in order, and
        /// sends it before the phase. An empty dashes array yields an empty array operand. A null
        /// dashes throws from the foreach before anything reaches the writer.
        /// </summary>
        public void SetDashPattern(double[] dashes, double phase)
        {
            var dashArray = new PdfArrays.PdfArray();
            foreach (var dash in dashes)
                dashArray.EqjbM5fcUx(new IFormField(dash));

            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69104),
                                    new PdfCore.IElement[]
                                        {
                                            dashArray,
                                            new IFormField(phase),
                                           }));
        }

        public void SetNamedState(PdfNameObjects.DictEntry state)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75310),
                                    new PdfCore.IElement[]{state}));
        }

        public void Fill()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75282)));
        }

        /// <summary>
        /// Fill and EvenOddFill, like Clip and EvenOddClip, differ only in the resource key passed
        /// to Operation.
        /// </summary>
        public void EvenOddFill()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75092)));
        }

        public void Clip()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75326)));
        }

        public void EvenOddClip()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(63760)));
        }

        public void EndPath()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75052)));
        }

        /// <summary>
        /// Unlike coordinates, the gray component goes through ToNumber, so 0 or 1 is written as an
        /// integer IMarkup while 0.5 stays an IFormField.
        /// </summary>
        public void SetStrokeGray(GrayColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(40860),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.G),
                                           }));
        }

        public void SetFillGray(GrayColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69116),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.G),
                                           }));
        }

        public void SetExtGState(PdfNameObjects.DictEntry state)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75028),
                                    new PdfCore.IElement[]{state}));
        }

        public void BeginCompatibility()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69122)));
        }

        /// <summary>
        /// Always an IFormField, even for a whole width such as 1, unlike colour components, which
        /// go through ToNumber.
        /// </summary>
        public void SetLineWidth(double width)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69128),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(width),
                                           }));
        }

        /// <summary>
        /// The cast writes the enum's underlying integer as it stands, so the numeric values of the
        /// LineCapStyle members decide the output; renumbering that enum changes what is emitted.
        /// </summary>
        public void SetLineCap(LineCapStyle style)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69134),
                                    new PdfCore.IElement[]
                                        {
                                            new PdfNumbers.IMarkup((int) style),
                                           }));
        }

        /// <summary>
        /// Same cast-to-integer rule as SetLineCap, applied to LineJoinStyle, so its member values
        /// must stay aligned with the expected numbers.
        /// </summary>
        public void SetLineJoin(LineJoinStyle style)
        {

            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(68940),
                                    new PdfCore.IElement[]
                                        {
                                            new PdfNumbers.IMarkup((int) style),
                                           }));
        }

        /// <summary>
        /// Four components in C, M, Y, K order, each through ToNumber. Members 0, 0.25, 1, 0
        /// produce IMarkup 0, IFormField 0.25, IMarkup 1, IMarkup 0.
        /// </summary>
        public void SetStrokeCmykColor(CmykColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(41446),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.C),
                                            ToNumber(color.M),
                                            ToNumber(color.Y),
                                            ToNumber(color.K),
                                           }));
        }

        /// <summary>
        /// Operand order is identical to SetStrokeCmykColor; only the resource key differs.
        /// </summary>
        public void SetFillCmykColor(CmykColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69140),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.C),
                                            ToNumber(color.M),
                                            ToNumber(color.Y),
                                            ToNumber(color.K),
                                           }));
        }

        /// <summary>
        /// X then Y, both as IFormField. LineTo uses the same two-operand layout under a different
        /// key.
        /// </summary>
        public void MoveTo(Point2D point)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69146),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(point.X),
                                            new IFormField(point.Y),
                                           }));
        }

        public void LineTo(Point2D point)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69152),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(point.X),
                                            new IFormField(point.Y),
                                           }));
        }

        public void SetMiterLimit(double limit)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(55402),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(limit),
                                           }));
        }

        /// <summary>
        /// Like SetComment, the string becomes a DictEntry and is the only operand.
        /// </summary>
        public void SetTag(string tag)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(39400),
                                    new PdfCore.IElement[]{new PdfNameObjects.DictEntry(tag)}));
        }

        public void CloseFigure()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(6388)));
        }

        /// <summary>
        /// BeginInlineImage and EndInlineImage carry no operands. Anything meant to sit between
        /// them has to be sent by separate calls made in between.
        /// </summary>
        public void BeginInlineImage()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69170)));
        }

        public void EndInlineImage()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(43120)));
        }

        /// <summary>
        /// Operands follow a fixed order, all as IFormField: xdv3Fox0nh(), XJK3obMbUN(), then Width
        /// and Height.
        /// </summary>
        public void AppendRectangle(BoundingBox box)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75044),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(box.xdv3Fox0nh()),
                                            new IFormField(box.XJK3obMbUN()),
                                            new IFormField(box.Width),
                                            new IFormField(box.Height),
                                           }));
        }

        /// <summary>
        /// Components go in R, G, B order through ToNumber, so 1, 0.5, 0 becomes IMarkup 1,
        /// IFormField 0.5, IMarkup 0. SetFillRgb has the same layout under another key.
        /// </summary>
        public void SetStrokeRgb(RgbColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75256),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.R),
                                            ToNumber(color.G),
                                            ToNumber(color.B),
                                           }));
        }

        public void SetFillRgb(RgbColor color)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75264),
                                    new PdfCore.IElement[]
                                        {
                                            ToNumber(color.R),
                                            ToNumber(color.G),
                                            ToNumber(color.B),
                                           }));
        }

        /// <summary>
        /// The intent is not written as a number. ToIntentName first turns it into a name entry, so
        /// an unmapped value throws before any Operation is created or passed to the writer.
        /// </summary>
        public void SetRenderingIntent(RenderingIntent intent)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75020),
                                    new PdfCore.IElement[]
                                        {
                                            ToIntentName(intent),
                                           }));
        }

        /// <summary>
        /// Maps each of the four handled RenderingIntent members to its own PdfKeys.KeyNames entry.
        /// Any other value, such as (RenderingIntent)99, reaches default and throws
        /// System.Exception. Its message is a resource string followed by the value's ToString(),
        /// which for that example ends in 99.
        /// </summary>
        static PdfNameObjects.DictEntry ToIntentName(RenderingIntent intent)
        {
            switch (intent)
            {
                case RenderingIntent.AbsoluteColorimetric:
                    return new PdfNameObjects.DictEntry(PdfKeys.KeyNames.qcOW2uZF1c);
                case RenderingIntent.Perceptual:
                    return new PdfNameObjects.DictEntry(PdfKeys.KeyNames.npaAgWCODD);
                case RenderingIntent.RelativeColorimetric:
                    return new PdfNameObjects.DictEntry(PdfKeys.KeyNames.BJu02DPb6j);
                case RenderingIntent.Saturation:
                    return new PdfNameObjects.DictEntry(PdfKeys.KeyNames.BZv0dG2FZ7);
                default: throw new System.Exception(Localization.StringResources.iomkOb79isa(76532) + intent.ToString());
            }
        }

        public void CloseAndStroke()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69176)));
        }

        public void CloseFillStroke()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(43486)));
        }

        /// <summary>
        /// Operands are exactly the numbers from ToOperands, one per component. With zero
        /// components the Operation gets an empty operand array, not null.
        /// </summary>
        public void ShowTextElements(ColorValues.dUfSxpIzeedftDaNuiu values)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75220), ToOperands(values)));
        }

        /// <summary>
        /// Shares its resource key with AddNamedArrayItem, which sends the same numeric operands
        /// with a name appended at the end.
        /// </summary>
        public void MoveAndShowText(ColorValues.dUfSxpIzeedftDaNuiu values)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75236), ToOperands(values)));
        }
        /// <summary>
        /// Produces the component numbers followed by name as the final operand. Components 0.1,
        /// 0.2, 0.3 yield operands 0.1 0.2 0.3 name.
        /// </summary>
        public void AddNamedArrayItem(ColorValues.dUfSxpIzeedftDaNuiu values, PdfNameObjects.DictEntry name)
        {
            PdfRefs.ObjectBase[] operands = ToOperands(values);
            // With no components, only the name is sent. This is the same one-element list the
            // general path below would build from an empty operands array.
            if (operands.Length == 0)
            {
                contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75236), new PdfCore.IElement[] { name }));
                return;
            }
            // One extra slot keeps name after every number: CopyTo fills indexes 0 to Length-1,
            // and name takes index Length.
            var allOperands = new PdfCore.IElement[operands.Length + 1];
            operands.CopyTo(allOperands, 0);
            allOperands[operands.Length] = name;
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75236), allOperands));
        }

        /// <summary>
        /// Same operand shape as ShowTextElements, but under another resource key.
        /// </summary>
        public void ShowPositioned(ColorValues.dUfSxpIzeedftDaNuiu values)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75228), ToOperands(values)));
        }

        /// <summary>
        /// Paired with AppendSequenceOperand, which uses this same key and appends a name after
        /// these numbers.
        /// </summary>
        public void ShowSpacedText(ColorValues.dUfSxpIzeedftDaNuiu values)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75246), ToOperands(values)));
        }

        /// <summary>
        /// Mirrors AddNamedArrayItem except for the resource key, so a change to how the name is
        /// appended has to be made in both methods.
        /// </summary>
        public void AppendSequenceOperand(ColorValues.dUfSxpIzeedftDaNuiu values, PdfNameObjects.DictEntry name)
        {
            PdfRefs.ObjectBase[] operands = ToOperands(values);
            if (operands.Length == 0)
            {
                contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75246), new PdfCore.IElement[] { name }));
                return;
            }
            var allOperands = new PdfCore.IElement[operands.Length + 1];
            operands.CopyTo(allOperands, 0);
            allOperands[operands.Length] = name;
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75246), allOperands));
        }
        /// <summary>
        /// Allocates one slot per ComponentCount() and fills index i from values[i] through
        /// ToNumber, so whole components become IMarkup integers. ComponentCount() is read again on
        /// every loop test, so the count has to stay the same while converting.
        /// </summary>
        private static PdfRefs.ObjectBase[] ToOperands(ColorValues.dUfSxpIzeedftDaNuiu values)
        {
            var operands = new PdfRefs.ObjectBase[values.ComponentCount()];
            for (var i = 0; i < values.ComponentCount(); i++)
                operands[i] = ToNumber(values[i]);

            return operands;
        }

        public void SetColorSpace(PdfNameObjects.DictEntry colorSpace)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75334),
                                    new PdfCore.IElement[]{colorSpace}));
        }

        public void MoveToNextLine()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75172)));
        }

        public void SetTextLeading(double leading)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75100),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(leading),
                                           }));
        }

        /// <summary>
        /// MoveTextPosition and MoveBy send the same x, y pair of IFormField operands under two
        /// different resource keys.
        /// </summary>
        public void MoveTextPosition(double x, double y)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75156),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(x),
                                            new IFormField(y),
                                           }));
        }

        public void MoveBy(double x, double y)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(13180),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(x),
                                            new IFormField(y),
                                           }));
        }

        /// <summary>
        /// The font name comes first, then the size as IFormField. Nothing reorders operands, so
        /// the order here is the order written.
        /// </summary>
        public void SetFontSize(PdfNameObjects.DictEntry font, double size)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75132),
                                    new PdfCore.IElement[]
                                        {
                                            font,
                                            new IFormField(size),
                                           }));
        }

        /// <summary>
        /// The bytes are wrapped in a ByteString as the only operand; no text conversion happens
        /// here, so they pass through exactly as given.
        /// </summary>
        public void ShowTextBytes(byte[] bytes)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75180),
                                    new PdfCore.IElement[]
                                        {
                                            new ByteString(bytes),
                                           }));
        }

        /// <summary>
        /// Builds one array operand in glyph order. For each glyph, the value from bRn8br15qjT()
        /// may come first, followed by the bytes from wuH8bAJOta5() as a ByteString.
        /// </summary>
        public void ShowGlyphs(System.Collections.Generic.ICollection<Glyph> glyphs)
        {
            var textArray = new PdfArrays.PdfArray();
            foreach (var glyph in glyphs)
            {
                // The number is added only when ArrayUtil.KtAb2iWmZA returns false for it against
                // 0. It is rounded to one decimal with Math.Round's default midpoint-to-even rule,
                // then passed through ToNumber. So 12.345 becomes IFormField 12.3, while 2.96
                // rounds to 3 and is written as IMarkup 3.
                if (!ArrayUtil.KtAb2iWmZA(glyph.bRn8br15qjT(), 0d)) textArray.EqjbM5fcUx(ToNumber(System.Math.Round(glyph.bRn8br15qjT(), 1)));
                textArray.EqjbM5fcUx(new ByteString(glyph.wuH8bAJOta5()));
            }
            // An empty glyph collection still sends one operand: an empty array.
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75188),
                                    new PdfCore.IElement[]{textArray}));
        }

        public void SetWordSpacing(double spacing)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75124),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(spacing),
                                           }));
        }

        public void SetTextMatrix(AffineMatrix matrix)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75164),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(matrix.A),
                                            new IFormField(matrix.B),
                                            new IFormField(matrix.C),
                                            new IFormField(matrix.D),
                                            new IFormField(matrix.E),
                                            new IFormField(matrix.F),
                                           }));
        }

        /// <summary>
        /// Takes an int and writes IMarkup directly, so this method only accepts whole rise values.
        /// </summary>
        public void SetTextRise(int value)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75140),
                                    new PdfCore.IElement[]
                                        {
                                            new PdfNumbers.IMarkup(value),
                                           }));
        }

        public void SetCharacterSpacing(double spacing)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75148),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(spacing),
                                           }));
        }

        public void SetHorizontalScale(double scale)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75108),
                                    new PdfCore.IElement[]{new IFormField(scale)}));
        }

        /// <summary>
        /// The mode arrives as a double and is always written as IFormField, so 2 is sent as
        /// IFormField(2) rather than as an integer via ToNumber.
        /// </summary>
        public void SetTextRenderMode(double mode)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75116),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(mode),
                                           }));
        }

        /// <summary>
        /// Sends the control point and then the end point, X before Y, as four IFormField operands.
        /// AppendBezierQuad uses the same layout under another key.
        /// </summary>
        public void AppendLineSegment(Point2D control, Point2D end)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69188),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(control.X),
                                            new IFormField(control.Y),
                                            new IFormField(end.X),
                                            new IFormField(end.Y),
                                           }));
        }

        public void SetFlatness(double value)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69194),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(value),
                                           }));
        }

        public void SetIdentity()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(45254)));
        }

        public void EndFill()
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(75076)));
        }

        public void AppendBezierQuad(Point2D control, Point2D end)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(69206),
                                    new PdfCore.IElement[]
                                        {
                                            new IFormField(control.X),
                                            new IFormField(control.Y),
                                            new IFormField(end.X),
                                            new IFormField(end.Y),
                                           }));
        }

        /// <summary>
        /// The data travels as a single ByteString operand, the same wrapper ShowTextBytes uses,
        /// but under a different resource key.
        /// </summary>
        public void SetBinaryData(byte[] data)
        {
            contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(46724),
                                    new PdfCore.IElement[]
                                        {
                                            new ByteString(data),
                                           }));
        }

       /// <summary>
       /// Three operands in fixed order: x and y as IFormField, then the bytes as a ByteString.
       /// </summary>
       public void AppendPositionedBytes(double x, double y,byte[] data)
       {
           contentWriter.FIH8HdxkViA(new Operation(Localization.StringResources.iomkOb79isa(76588), new PdfCore.IElement[]
            {
                new IFormField (x),new IFormField (y), new ByteString(data)
            }));
       }

        /// <summary>
        /// Chooses the numeric wrapper. A value equal to its own rounding, such as 3.0 or -2.0,
        /// becomes IMarkup from the int cast. A value with a fraction, such as 0.75, stays
        /// IFormField. NaN never equals its rounded self, so it takes the IFormField branch.
        /// </summary>
        private static PdfRefs.ObjectBase ToNumber(double value)
        {
            PdfRefs.ObjectBase number;
            if (System.Math.Round(value) == value)
                number = new PdfNumbers.IMarkup((int)value);
            else
                number = new IFormField(value);

            return number;
        }

        #endregion
    }

    #endregion
}
