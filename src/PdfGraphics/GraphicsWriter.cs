/*
 * Builds a single drawing-command stream by turning typed arguments into PdfOperation records and
 * appending them to one ContentStream. Each public method builds one operation, except ShowGlyphs,
 * which fills one array operand from many runs. The operator name comes from StringDecoder.Decode,
 * and the operands come from doubles, points, matrices, colours, names or raw bytes. The
 * constructor creates the stream once, and every method appends through Content(), so operations
 * appear in exactly the order the methods are called. Colour components and text-item numbers pass
 * through ToNumber, which picks an integer or a real operand. Coordinates, widths and matrix
 * entries are always written as RealNumber.
 */
using System;

namespace PdfGraphics {
    internal sealed class GraphicsWriter {
        /// <summary>
        /// The one stream every method appends to; it is assigned only in the constructor and is
        /// never replaced, so a writer accumulates all of its operations in one place.
        /// </summary>
        private readonly ContentStream content;
        [System.Runtime.CompilerServices.SpecialName]
        public ContentStream Content() {
            return content;
        }
        public void SaveState() {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(1320745315)) ^ -1320794329)));
        }
        public void RestoreState() {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(892239716 + 1225358255) ^ 2117515791)));
        }
        public void BeginText() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-394785624 ^ -394701716)));
        }
        public void EndText() {
            Content().Add(new PdfOperation(StringDecoder.Decode(2099450562 ^ 2099399182)));
        }
        public void SetFont(string name, Symbols.FontResource font) {
            // Operand order is the name operand first, then the font resource, and a new NamedType
            // is built from the string on each call.
            Content().Add(new PdfOperation(StringDecoder.Decode(-927011692 ^ -926960576), new ParsedValue[]{new Types.NamedType(name), font}));
        }
        public void SetResource(string name, Types.NamedType value) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1323698979 ^ 1323783159), new ParsedValue[]{new Types.NamedType(name), value}));
        }
        public void SetColorSpace(string name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(~-1273062593 ^ 1272986662), new ParsedValue[]{new Types.NamedType(name)}));
        }
        public void ClosePath() {
            Content().Add(new PdfOperation(StringDecoder.Decode(965872383 ^ 965956111)));
        }
        public void FillPath() {
            Content().Add(new PdfOperation(StringDecoder.Decode(2099450562 ^ 2099399226)));
        }
        public void CurveTo(PdfPoint control1, PdfPoint control2, PdfPoint end) {
            // The six reals go in the order first control point, second control point, end point,
            // each as X then Y, and whole numbers stay RealNumber rather than being narrowed.
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(-509045811)) ^ 508964339), new ParsedValue[]{new RealNumbers.RealNumber(control1.X), new RealNumbers.RealNumber(control1.Y), new RealNumbers.RealNumber(control2.X), new RealNumbers.RealNumber(control2.Y), new RealNumbers.RealNumber(end.X), new RealNumbers.RealNumber(end.Y)}));
        }
        public void Transform(PdfMatrix matrix) {
            // Matrix entries are emitted in A, B, C, D, E, F order; swapping any two changes the
            // meaning of the written operation.
            Content().Add(new PdfOperation(StringDecoder.Decode(-394785624 ^ -394701400), new ParsedValue[]{new RealNumbers.RealNumber(matrix.A), new RealNumbers.RealNumber(matrix.B), new RealNumbers.RealNumber(matrix.C), new RealNumbers.RealNumber(matrix.D), new RealNumbers.RealNumber(matrix.E), new RealNumbers.RealNumber(matrix.F)}));
        }
        public void SetExtGState(Types.NamedType name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1781057100 ^ -1781018960), new ParsedValue[]{name}));
        }
        public void SetMarkedContent(Types.NamedType name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-174758975 + 1123513006) ^ 948801383), new ParsedValue[]{name}));
        }
        public void SetDashArray(double[] dashes, double phase) {
            // Dash lengths are added in input order, so an empty input yields an empty array
            // operand. A null array throws NullReferenceException from the foreach before anything
            // is appended.
            Collections2.PdfArray array = new Collections2.PdfArray();
            foreach (double dash in dashes) {
                array.Add(new RealNumbers.RealNumber(dash));
            }
            Content().Add(new PdfOperation(StringDecoder.Decode(791189512 << 3 ^ 2034598278), new ParsedValue[]{array, new RealNumbers.RealNumber(phase)}));
        }
        public void PaintXObject(Types.NamedType name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(201776941 ^ 201819709), new ParsedValue[]{name}));
        }
        public void ClipPath() {
            Content().Add(new PdfOperation(StringDecoder.Decode(1732612727 ^ 1732561751)));
        }
        public void CloseAndStroke() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-247952583 ^ -247868909)));
        }
        public void Stroke() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-239793472 ^ -239840270)));
        }
        public void NewLine() {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(857209247)) ^ -857134033)));
        }
        public void MoveToNextLine() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-2017752624 ^ -2017799958)));
        }
        public void SetFillColor(ColorValue color) {
            // Only the G member of the colour becomes the single operand, passed through ToNumber,
            // so a value such as 1.0 may be written as an integer.
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-1893946677 - 1084578790) ^ 1316466693), new ParsedValue[]{ToNumber(color.G)}));
        }
        public void SetStrokeColor(ColorValue color) {
            Content().Add(new PdfOperation(StringDecoder.Decode(258173415 ^ 258091061), new ParsedValue[]{ToNumber(color.G)}));
        }
        public void SetFillColorSpace(Types.NamedType name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(-162973446 ^ -163028552), new ParsedValue[]{name}));
        }
        public void ApplyDefaults() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-553522167 ^ -553603631)));
        }
        public void SetLineWidth(double width) {
            Content().Add(new PdfOperation(StringDecoder.Decode(~72081963 ^ -72000502), new ParsedValue[]{new RealNumbers.RealNumber(width)}));
        }
        public void SetLineJoinStyle(LineJoinStyle style) {
            // The enum is cast to int, so the member's numeric value is what lands in the stream;
            // renumbering LineJoinStyle would change the output.
            Content().Add(new PdfOperation(StringDecoder.Decode(43492314 ^ 43442750), new ParsedValue[]{new PdfInteger((int)style)}));
        }
        public void SetLineCapStyle(LineCapStyle style) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(-509045811)) ^ 508964113), new ParsedValue[]{new PdfInteger((int)style)}));
        }
        public void SetCmykFillColor(CmykColor color) {
            // Four operands in C, M, Y, K order, each through ToNumber; for example (0, 0.5, 1, 0)
            // could give integer, real, integer, integer operands.
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-174758975 + 1123513006) ^ 948819839), new ParsedValue[]{ToNumber(color.C), ToNumber(color.M), ToNumber(color.Y), ToNumber(color.K)}));
        }
        public void SetCmykStrokeColor(CmykColor color) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1680542374 ^ 1680493388), new ParsedValue[]{ToNumber(color.C), ToNumber(color.M), ToNumber(color.Y), ToNumber(color.K)}));
        }
        public void MoveTo(PdfPoint point) {
            // Coordinates are always RealNumber here, unlike colour values, so a point such as
            // (10, 20) is written with real operands.
            Content().Add(new PdfOperation(StringDecoder.Decode(-791356071 ^ -791307095), new ParsedValue[]{new RealNumbers.RealNumber(point.X), new RealNumbers.RealNumber(point.Y)}));
        }
        public void LineTo(PdfPoint point) {
            Content().Add(new PdfOperation(StringDecoder.Decode(265606562 ^ 265655380), new ParsedValue[]{new RealNumbers.RealNumber(point.X), new RealNumbers.RealNumber(point.Y)}));
        }
        public void SetMiterLimit(double limit) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1957404676 ^ 1957393592), new ParsedValue[]{new RealNumbers.RealNumber(limit)}));
        }
        public void SetMarkedContentTag(string tag) {
            Content().Add(new PdfOperation(StringDecoder.Decode(337802315 << 5 ^ -2075234236), new ParsedValue[]{new Types.NamedType(tag)}));
        }
        public void EndMarkedContent() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1503697242 ^ -1503769362)));
        }
        public void BeginMarkedContent() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-877426638 ^ -877475270)));
        }
        public void EndPathClip() {
            Content().Add(new PdfOperation(StringDecoder.Decode(865675325 ^ 865611695)));
        }
        public void AppendRectangle(BoundingBox box) {
            // Operands are left, bottom, width, height. A box spanning x 10 to 110 and y 20 to 70
            // would give 10, 20, 100, 50, provided Width and Height are those spans.
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-713728641 - -859596544) ^ 145792301), new ParsedValue[]{new RealNumbers.RealNumber(box.GetLeft()), new RealNumbers.RealNumber(box.GetBottom()), new RealNumbers.RealNumber(box.Width), new RealNumbers.RealNumber(box.Height)}));
        }
        public void SetRgbFillColor(RgbColor color) {
            // Components go in R, G, B order through ToNumber, so each can independently become an
            // integer or a real operand.
            Content().Add(new PdfOperation(StringDecoder.Decode(-1873791124 >> 2 ^ -468364103), new ParsedValue[]{ToNumber(color.R), ToNumber(color.G), ToNumber(color.B)}));
        }
        public void SetRgbStrokeColor(RgbColor color) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(-1796611068)) ^ 1796686502), new ParsedValue[]{ToNumber(color.R), ToNumber(color.G), ToNumber(color.B)}));
        }
        public void SetRenderingIntent(RenderingIntent intent) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1551371701 << 4 ^ -947813830), new ParsedValue[]{ToIntentName(intent)}));
        }
        /// <summary>
        /// Maps each of the four listed RenderingIntent members to a NamedType built from the
        /// matching CMapSymbolKind value. This mapping is the only route SetRenderingIntent uses to
        /// produce its operand.
        /// </summary>
        private static Types.NamedType ToIntentName(RenderingIntent intent) {
            switch (intent) {
            case RenderingIntent.AbsoluteColorimetric:
                return new Types.NamedType(Syntax.CMapSymbolKind.AbsoluteColorimetric);
            case RenderingIntent.Perceptual:
                return new Types.NamedType(Syntax.CMapSymbolKind.Perceptual);
            case RenderingIntent.RelativeColorimetric:
                return new Types.NamedType(Syntax.CMapSymbolKind.RelativeColorimetric);
            case RenderingIntent.Saturation:
                return new Types.NamedType(Syntax.CMapSymbolKind.Saturation);
            // Any other value, such as an int cast to the enum outside the four cases, throws
            // before anything is appended. The message is built by StringFormatter2 from the
            // value's ToString().
            default:
                throw new System.Exception(StringFormatter2.Invoke(StringDecoder.Decode(337802315 << 5 ^ -2075142202), intent.ToString(), StringFormatter2.Concat));
            }
        }
        public void StrokeWithDefaults() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1873791124 >> 2 ^ -468365355)));
        }
        public void SetFlatness() {
            Content().Add(new PdfOperation(StringDecoder.Decode(~-296206261 ^ 296138562)));
        }
        public void ShowTextPieces(TextItemList items) {
            ContentStream stream = Content();
            string name = StringDecoder.Decode(-148703449 ^ -148656547);
            // Every item goes through ToNumber, so the operand list has one entry per item and may
            // mix integer and real operands.
            ParsedValue[] operands = ToValues(items);
            stream.Add(new PdfOperation(name, operands));
        }
        public void ShowTextWithSpacing(TextItemList items) {
            ContentStream stream = Content();
            string name = StringDecoder.Decode(1272392933 >> 3 ^ 159104016);
            ParsedValue[] operands = ToValues(items);
            stream.Add(new PdfOperation(name, operands));
        }
        /// <summary>
        /// Produces either a pattern-only operation or one whose operands are the numbers followed
        /// by the pattern, and the two cases use different operator names.
        /// </summary>
        public void SetOperatorArguments(TextItemList items, Types.NamedType pattern) {
            Timing.PdfValue[] values = ToValues(items);
            // With no items, a different operator is emitted whose only operand is the pattern, so
            // an empty list never yields a numbers-plus-pattern operation.
            if (values.Length == 0) {
                Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(1320745315)) ^ -1320788207), new ParsedValue[]{pattern}));
                return;
            }
            // One extra slot is reserved so the pattern can sit last, after all numeric operands.
            ParsedValue[] operands = new ParsedValue[values.Length + 1];
            // Copies the converted values into operands starting at index 0, leaving only the
            // final slot free.
            ArrayUtility.Invoke(values, operands, 0, ArrayUtility.CopyTo);
            // For three items this gives the operands [v0, v1, v2, pattern], in a four-slot array.
            operands[values.Length] = pattern;
            Content().Add(new PdfOperation(StringDecoder.Decode(-1121569729 ^ -1121489485), operands));
        }
        public void ShowTextAdjusted(TextItemList items) {
            ContentStream stream = Content();
            string name = StringDecoder.Decode(unchecked(1271126628 + 279739702) ^ 1550913256);
            ParsedValue[] operands = ToValues(items);
            stream.Add(new PdfOperation(name, operands));
        }
        public void ShowTextSpaced(TextItemList items) {
            ContentStream stream = Content();
            string name = StringDecoder.Decode(unchecked(-1345110940 + -898653410) ^ 2051245568);
            ParsedValue[] operands = ToValues(items);
            stream.Add(new PdfOperation(name, operands));
        }
        /// <summary>
        /// Follows the same empty-or-not split as SetOperatorArguments, pairing one operator for
        /// the pattern alone with another for numbers followed by the pattern.
        /// </summary>
        public void SetColorOperands(TextItemList items, Types.NamedType pattern) {
            Timing.PdfValue[] values = ToValues(items);
            // An empty item list takes this branch and emits the pattern as the only operand.
            if (values.Length == 0) {
                Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(-1253571094)) ^ 1253483412), new ParsedValue[]{pattern}));
                return;
            }
            ParsedValue[] operands = new ParsedValue[values.Length + 1];
            ArrayUtility.Invoke(values, operands, 0, ArrayUtility.CopyTo);
            operands[values.Length] = pattern;
            Content().Add(new PdfOperation(StringDecoder.Decode(~72081963 ^ -72006570), operands));
        }
        /// <summary>
        /// Converts a TextItemList into an operand array of the same length, keeping item order. An
        /// empty list yields an empty array, which the two pattern methods test for.
        /// </summary>
        private static Timing.PdfValue[] ToValues(TextItemList items) {
            Timing.PdfValue[] values = new Timing.PdfValue[items.GetCount()];
            // GetCount() is read again on every pass, while the array was sized from the first
            // read.
            for (int i = 0; i < items.GetCount(); i++) {
                values[i] = ToNumber(items[i]);
            }
            return values;
        }
        public void SetExtendedState(Types.NamedType name) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(1522380841)) ^ -1522330047), new ParsedValue[]{name}));
        }
        public void EndXObject() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1598527489 ^ -1598472607)));
        }
        public void SetTextLeading(double leading) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-(-1796611068)) ^ 1796686426), new ParsedValue[]{new RealNumbers.RealNumber(leading)}));
        }
        public void MoveTextSetLeading(double x, double y) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-2075977319 - -181853197) ^ -1894208504), new ParsedValue[]{new RealNumbers.RealNumber(x), new RealNumbers.RealNumber(y)}));
        }
        public void Translate(double x, double y) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1422759550 >> 5 ^ 44463721), new ParsedValue[]{new RealNumbers.RealNumber(x), new RealNumbers.RealNumber(y)}));
        }
        public void SetNamedNumber(Types.NamedType name, double value) {
            Content().Add(new PdfOperation(StringDecoder.Decode(~-60676401 ^ 60588166), new ParsedValue[]{name, new RealNumbers.RealNumber(value)}));
        }
        public void DrawInlineImage(byte[] data) {
            Content().Add(new PdfOperation(StringDecoder.Decode(2108426780 ^ 2108511138), new ParsedValue[]{new PdfBinaryString.BinaryString(data)}));
        }
        /// <summary>
        /// Collects every run into one array operand and appends a single operation after the loop.
        /// Nothing is appended if enumeration throws.
        /// </summary>
        public void ShowGlyphs(System.Collections.Generic.ICollection<GlyphRun> runs) {
            Collections2.PdfArray array = new Collections2.PdfArray();
            // The enumerator is taken by hand so the finally block can dispose it even if building
            // an array entry throws.
            System.Collections.Generic.IEnumerator<GlyphRun> enumerator = runs.GetEnumerator();
            try {
                while (EnumerationHelper.Invoke(enumerator, EnumerationHelper.MoveNext)) {
                    GlyphRun run = enumerator.Current;
                    // A run whose adjustment compares equal to zero under FloatComparer adds only
                    // its bytes, so zero adjustments never appear as numbers.
                    if (!FloatComparer.AreEqual(run.GetAdjustment(), 0d)) {
                        // The adjustment is rounded by NumberRounder with argument 1 and then
                        // passed through ToNumber, so a result with no fraction is written as an
                        // integer.
                        array.Add(ToNumber(NumberRounder.Invoke(run.GetAdjustment(), 1, NumberRounder.Round)));
                    }
                    // Bytes follow their own run's adjustment. Runs (0, A) and (-120.34, B) give
                    // [A, n, B], where n is the rounded adjustment.
                    array.Add(new PdfBinaryString.BinaryString(run.GetBytes()));
                }
            } finally {
                // Disposal happens whether the loop ends normally or by an exception.
                if (enumerator != null) {
                    EnumeratorDisposer.Invoke(enumerator, EnumeratorDisposer.Dispose);
                }
            }
            // The whole array is the only operand, so all runs end up in one operation in
            // enumeration order.
            Content().Add(new PdfOperation(StringDecoder.Decode(1551371701 << 4 ^ -947813738), new ParsedValue[]{array}));
        }
        public void SetWordSpacing(double spacing) {
            Content().Add(new PdfOperation(StringDecoder.Decode(-2017752624 ^ -2017800162), new ParsedValue[]{new RealNumbers.RealNumber(spacing)}));
        }
        public void SetTextMatrix(PdfMatrix matrix) {
            Content().Add(new PdfOperation(StringDecoder.Decode(723066453 ^ 723011459), new ParsedValue[]{new RealNumbers.RealNumber(matrix.A), new RealNumbers.RealNumber(matrix.B), new RealNumbers.RealNumber(matrix.C), new RealNumbers.RealNumber(matrix.D), new RealNumbers.RealNumber(matrix.E), new RealNumbers.RealNumber(matrix.F)}));
        }
        public void SetTextRenderingMode(int mode) {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1205424622 >> 3 ^ -150631396), new ParsedValue[]{new PdfInteger(mode)}));
        }
        public void SetTextRise(double rise) {
            Content().Add(new PdfOperation(StringDecoder.Decode(2108426780 ^ 2108511226), new ParsedValue[]{new RealNumbers.RealNumber(rise)}));
        }
        public void SetHorizontalScale(double scale) {
            Content().Add(new PdfOperation(StringDecoder.Decode(551430154 ^ 551514596), new ParsedValue[]{new RealNumbers.RealNumber(scale)}));
        }
        public void SetLineDashPhase(double phase) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1435585952 >> 2 ^ 358943390), new ParsedValue[]{new RealNumbers.RealNumber(phase)}));
        }
        public void QuadraticCurveTo(PdfPoint control, PdfPoint end) {
            Content().Add(new PdfOperation(StringDecoder.Decode(-2119928481 ^ -2119878843), new ParsedValue[]{new RealNumbers.RealNumber(control.X), new RealNumbers.RealNumber(control.Y), new RealNumbers.RealNumber(end.X), new RealNumbers.RealNumber(end.Y)}));
        }
        public void SetCharacterSpacing(double spacing) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-2075977319 - -181853197) ^ -1894205562), new ParsedValue[]{new RealNumbers.RealNumber(spacing)}));
        }
        public void BeginInlineImage() {
            Content().Add(new PdfOperation(StringDecoder.Decode(-1669181370 ^ -1669111922)));
        }
        public void EndInlineImage() {
            Content().Add(new PdfOperation(StringDecoder.Decode(780350302 >> 6 ^ 12277043)));
        }
        public void ReflectedCurveTo(PdfPoint control, PdfPoint end) {
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-1140065494 - -915042184) ^ -224974700), new ParsedValue[]{new RealNumbers.RealNumber(control.X), new RealNumbers.RealNumber(control.Y), new RealNumbers.RealNumber(end.X), new RealNumbers.RealNumber(end.Y)}));
        }
        public void SetInlineImageData(byte[] data) {
            Content().Add(new PdfOperation(StringDecoder.Decode(1023733082 ^ 1023690206), new ParsedValue[]{new PdfBinaryString.BinaryString(data)}));
        }
        public void ShowTextWithWordAndCharSpacing(double wordSpacing, double charSpacing, byte[] text) {
            // Operand order is word spacing, character spacing, then the text bytes; both spacing
            // values stay real even when whole.
            Content().Add(new PdfOperation(StringDecoder.Decode(unchecked(-2075977319 - -181853197) ^ -1894208648), new ParsedValue[]{new RealNumbers.RealNumber(wordSpacing), new RealNumbers.RealNumber(charSpacing), new PdfBinaryString.BinaryString(text)}));
        }
        /// <summary>
        /// Chooses between an integer and a real operand, so a whole-valued colour or text number
        /// can be written without a fraction.
        /// </summary>
        private static Timing.PdfValue ToNumber(double value) {
            // The value counts as whole when the MathHelper result equals it exactly. NaN never
            // compares equal to anything, so NaN always takes the RealNumber branch.
            bool isWhole = MathHelper.Invoke(value, MathHelper.Round) == value;
            Timing.PdfValue number;
            // Whole values are narrowed with an int cast; for example 3.0 becomes PdfInteger 3,
            // while 2.5 stays RealNumber.
            if (isWhole) {
                number = new PdfInteger((int)value);
            } else {
                number = new RealNumbers.RealNumber(value);
            }
            return number;
        }
        /// <summary>
        /// Each construction runs Bootstrapper.Initialize before the stream exists, and then starts
        /// with a fresh, empty ContentStream.
        /// </summary>
        public GraphicsWriter() {
            Bootstrapper.Initialize();
            content = new ContentStream();
        }
    }
}
