/*
 * Serializes content-stream operations as text onto a caller-supplied Stream. Each operator method
 * starts a new line with byte 0xa, writes its operands in argument order separated by spaces (byte
 * 32), and ends with a fixed operator byte sequence. The operator sequences are static arrays that
 * the static constructor fills once, by resolving integer keys through
 * ResourceKeyProvider.StringLookup and ASCII-encoding each result. Operand nodes receive the
 * writer itself and emit their bytes through its IByteSink members, which forward unchanged to the
 * same stream, so operand and operator bytes interleave exactly in call order. The writer keeps no
 * state besides the stream, so it neither buffers output nor checks that paired calls such as
 * BeginText and EndText match.
 */
using System.IO;
namespace Serialization {
    /// <summary>
    /// Implementing IByteSink alongside the operator interface is what lets each method pass this
    /// to an operand's Write call, so one object acts both as the operator emitter and as the byte
    /// destination for the operand.
    /// </summary>
    class ContentStreamWriter : ContentOperators.IContentOperators, ByteSinks.IByteSink
    {
        /// <summary>
        /// The only instance state, and every member of both interfaces writes to it. The writer
        /// never flushes, closes or disposes it, so any flushing or closing is left to the caller
        /// after the last operator.
        /// </summary>
        readonly Stream stream;
        /// <summary>
        /// The stream is stored without a null check, so a null argument is only noticed when the
        /// first method tries to write.
        /// </summary>
        public ContentStreamWriter(Stream a) {
            stream = a;
        }
        /// <summary>
        /// Each operator is written as the same text that the interpreter's table (in
        /// ContentInterpretation.OperatorInterpreter) takes for it, so what this writer produces
        /// reads back as the same operations. MoveTextOperator and CurveToOperator stay unset: the
        /// interpreter never calls the two members that write them.
        /// </summary>
        static ContentStreamWriter() {
            // Each argument is an int expression built from shifts, XOR, bitwise complement,
            // negation or unchecked addition and subtraction, and only the resulting int matters
            // because it is the key that ToOperator resolves. Static readonly fields can be
            // assigned only here. This constructor runs once before the class is first used, so a
            // failed lookup surfaces as a TypeInitializationException and every later use of the
            // type throws the same exception.
            BeginTextOperator = ToOperator(1092951121 >> 4 ^ 68359269);
            EndTextOperator = ToOperator(2057200209 ^ 2057250643);
            SaveStateOperator = ToOperator(-334706618 ^ -334654236);
            RestoreStateOperator = ToOperator(unchecked(-985358134 + 179921555) ^ -805347337);
            FontOperator = ToOperator(1799185226 ^ 1799110648);
            StrokeOperator = ToOperator(unchecked(945563804 + 679940945) ^ 1625450321);
            // The sum of these two constants exceeds int.MaxValue, so the unchecked context is
            // what lets the constant expression wrap instead of being rejected at compile time.
            LineCapOperator = ToOperator(unchecked(1038401977 - -1656262996) ^ -1600385079);
            FillOperator = ToOperator(-944356776 ^ -944300394);
            StrokeAndFillOperator = ToOperator(-1515396042 ^ -1515341600);
            TextMatrixOperator = ToOperator(253858594 ^ -2024833641 ^ -2005947629);
            ConcatMatrixOperator = ToOperator(-1699491323 ^ -358834610 ^ 1882067093);
            FillColorSpaceOperator = ToOperator(~-1683444865 ^ 1683467312);
            StrokeColorSpaceOperator = ToOperator(819413927 ^ 819339073);
            // In C# a shift binds tighter than ^, so the shifted value is XORed afterward; the
            // left shift on an int also discards any bits moved past bit 31.
            ShowTextPositionedOperator = ToOperator(706479875 << 3 ^ 1356955060);
            LineJoinOperator = ToOperator(-1743864113 ^ -1743789535);
            GraphicsStateOperator = ToOperator(-334706618 ^ -334744922);
            ImageOperator = ToOperator(-942206744 ^ -942257122);
            ClipEvenOddOperator = ToOperator(165318450 ^ 165401548);
            ClipNonZeroOperator = ToOperator(1245591812 << 3 ^ 1374721320);
            EndPathOperator = ToOperator(959750396 ^ 959839724);
            StrokeClosePathOperator = ToOperator(1675660870 >> 3 ^ 209534972);
            CloseAndStrokeOperator = ToOperator(962029236 >> 1 ^ 480964162);
            MiterLimitOperator = ToOperator(-276810977 ^ 1803341614 ^ -2063729491);
            DashPatternOperator = ToOperator(118547707 ^ 118595907);
            RenderingIntentOperator = ToOperator(641389980 ^ 641435836);
            NextLineOperator = ToOperator(-1294655053 ^ -1294703603);
            ExtGStateOperator = ToOperator(2057200209 ^ 2057207363);
            FlatnessOperator = ToOperator(1113701143 << 3 ^ 319593852);
            ShowTextItemsOperator = ToOperator(unchecked(-1178809943 + -16790470) ^ -1195519959);
            ShowTextStringOperator = ToOperator(-1426193205 ^ -1426112061);
            BezierVOperator = ToOperator(1547788197 ^ 1547722085);
            BezierYOperator = ToOperator(165318450 ^ 165399266);
            LineToOperator = ToOperator(2146064048 >> 3 ^ 268177152);
            MoveToOperator = ToOperator(unchecked(-(1902922417)) ^ -1902972781);
            CharacterSpacingOperator = ToOperator(-169874430 ^ -169919908);
            WordSpacingOperator = ToOperator(311347596 ^ 311399588);
            BeginMarkedContentOperator = ToOperator(1113701143 << 3 ^ 319616662);
            EndMarkedContentOperator = ToOperator(-144739191 << 6 ^ -673421394);
            ClosePathOperator = ToOperator(693332092 ^ 693264676);
            CmykFillColorOperator = ToOperator(1064995256 ^ 1065079944);
            RgbFillColorOperator = ToOperator(1858944183 ^ 1858888183);
            GrayFillColorOperator = ToOperator(unchecked(-(478528086)) ^ -478453614);
            RenderingIntentValueOperator = ToOperator(-802159812 ^ -802070924);
            NextLineTextOperator = ToOperator(-1110583321 ^ -1611940225 ^ 572992620);
            TextWithSpacingOperator = ToOperator(~88760738 ^ -88828703);
            ShowGlyphsOperator = ToOperator(-1102317166 ^ -1102404406);
            GlyphPositionsOperator = ToOperator(unchecked(-468464247 + -1631632026) ^ -2100146299);
            TextRiseOperator = ToOperator(unchecked(945563804 + 679940945) ^ 1625450173);
            WordSpacingArrayOperator = ToOperator(1843487677 ^ 1843412701);
            TextRenderModeOperator = ToOperator(-1426193205 ^ -1426105921);
            EndInlineImageOperator = ToOperator(1703085545 ^ 1703041173);
            HorizontalScaleOperator = ToOperator(1690824579 ^ 149219440 ^ 1814190711);
            TextLeadingOperator = ToOperator(819413927 ^ 819338795);
            TextOffsetOperator = ToOperator(2008830229 ^ 2008828879);
            TextFontSizeOperator = ToOperator(-288080864 ^ -288005708);
            InlineImageOperator = ToOperator(-1859469589 << 5 ^ 626426108);
            BeginFormOperator = ToOperator(unchecked(-1178809943 + -16790470) ^ -1195521977);
            LineWidthOperator = ToOperator(1410695589 ^ 1410653193);
            TransformOperator = ToOperator(-999663717 ^ -999618001);
            ShowTextLinesOperator = ToOperator(-775402020 >> 3 ^ -96971769);
            StrokeGrayOperator = ToOperator(-1349093218 << 1 ^ 1596828920);
            // Here the difference falls below int.MinValue, so without unchecked this constant
            // expression would not compile.
            FillGrayOperator = ToOperator(unchecked(-752338447 - 2134332228) ^ 1408351073);
            LineCapStyleOperator = ToOperator(-2126818246 >> 2 ^ -531658534);
            CmykStrokeColorOperator = ToOperator(1529403933 ^ 1529453597);
            MarkedContentTagOperator = ToOperator(1670110447 ^ 1670028009);
            EndInlineImageDataOperator = ToOperator(856053595 ^ 856114889);
            BeginCompatibilityOperator = ToOperator(1799185226 ^ 1799110294);
            RectangleOperator = ToOperator(~1991359541 ^ -1991309882);
            XObjectOperator = ToOperator(~-1683444865 ^ 1683488076);
            XObjectWithBoundsOperator = ToOperator(-620508039 ^ -98062408 ^ 556040141);
        }
        /// <summary>
        /// Resolves one key through StringLookup.GetMessage and encodes the text with
        /// Encoding.ASCII, which replaces any character above 0x7F with '?'. The returned array
        /// therefore has exactly one byte per character of the looked-up string. Only the static
        /// constructor calls this, so each lookup happens once for the life of the type.
        /// </summary>
        static byte[] ToOperator(int key) {
            return System.Text.Encoding.ASCII.GetBytes(ResourceKeyProvider.StringLookup.GetMessage(key));
        }
        /// <summary>
        /// Writing the newline before the operator, not after it, means the stream never ends with
        /// a trailing separator; the next operator call supplies the line break that closes this
        /// one.
        /// </summary>
        public void BeginText() {
            stream.WriteByte(0xa);
            stream.Write(BeginTextOperator, 0, BeginTextOperator.Length);
        }
        /// <summary>
        /// Shared by all instances; it is assigned once by the static constructor and only read
        /// afterwards, so every writer uses the same array without copying it.
        /// </summary>
        static readonly byte[] BeginTextOperator;
        public void EndText() {
            stream.WriteByte(0xa);
            stream.Write(EndTextOperator, 0, EndTextOperator.Length);
        }
        static readonly byte[] EndTextOperator;
        /// <summary>
        /// Zero-operand methods like this one write only the newline and the operator. Nothing here
        /// tracks whether saves and restores balance.
        /// </summary>
        public void SaveGraphicsState() {
            stream.WriteByte(0xa);
            stream.Write(SaveStateOperator, 0, SaveStateOperator.Length);
        }
        static readonly byte[] SaveStateOperator;
        public void RestoreGraphicsState() {
            stream.WriteByte(0xa);
            stream.Write(RestoreStateOperator, 0, RestoreStateOperator.Length);
        }
        static readonly byte[] RestoreStateOperator;
        /// <summary>
        /// Writes the name, one space, then the node; the font operator bytes follow whatever the
        /// node wrote last, with no separator added here.
        /// </summary>
        public void SetFontResource(PdfNames.PdfName a, ObjectTree.TreeNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.Write(FontOperator, 0, FontOperator.Length);
        }
        static readonly byte[] FontOperator;
        /// <summary>
        /// Uses the same operator bytes as SetFontResource, but both operands are names and a space
        /// comes before the operator: a newline, name, space, name, space, then FontOperator.
        /// </summary>
        public void SetFontName(PdfNames.PdfName a, PdfNames.PdfName b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(FontOperator, 0, FontOperator.Length);
        }
        public void StrokePath() {
            stream.WriteByte(0xa);
            stream.Write(StrokeOperator, 0, StrokeOperator.Length);
        }
        static readonly byte[] StrokeOperator;
        /// <summary>
        /// Single-name layout, shared by the color-space, line-join, rendering-intent, word-spacing
        /// and render-mode setters: a newline, the name, one space, the operator.
        /// </summary>
        public void SetLineCap(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(LineCapOperator, 0, LineCapOperator.Length);
        }
        static readonly byte[] LineCapOperator;
        public void FillPath() {
            stream.WriteByte(0xa);
            stream.Write(FillOperator, 0, FillOperator.Length);
        }
        static readonly byte[] FillOperator;
        public void StrokeAndFillPath() {
            stream.WriteByte(0xa);
            stream.Write(StrokeAndFillOperator, 0, StrokeAndFillOperator.Length);
        }
        static readonly byte[] StrokeAndFillOperator;
        /// <summary>
        /// Six numeric operands are written in argument order with a space after each, so a space
        /// always precedes the operator. If the nodes write 1, 0, 0, 1, 72 and 720, the output is a
        /// newline, "1 0 0 1 72 720 ", then TextMatrixOperator.
        /// </summary>
        public void SetTextMatrix(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d, Tree.Numerics.NumericNode e, Tree.Numerics.NumericNode i) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            e.Write(this);
            stream.WriteByte(32);
            i.Write(this);
            stream.WriteByte(32);
            stream.Write(TextMatrixOperator, 0, TextMatrixOperator.Length);
        }
        static readonly byte[] TextMatrixOperator;
        /// <summary>
        /// The byte layout matches SetTextMatrix exactly and only the final operator array differs,
        /// so a change to the separators belongs in all the six-operand methods together.
        /// </summary>
        public void ConcatenateMatrix(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d, Tree.Numerics.NumericNode e, Tree.Numerics.NumericNode i) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            e.Write(this);
            stream.WriteByte(32);
            i.Write(this);
            stream.WriteByte(32);
            stream.Write(ConcatMatrixOperator, 0, ConcatMatrixOperator.Length);
        }
        static readonly byte[] ConcatMatrixOperator;
        public void SetFillColorSpace(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(FillColorSpaceOperator, 0, FillColorSpaceOperator.Length);
        }
        static readonly byte[] FillColorSpaceOperator;
        public void SetStrokeColorSpace(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(StrokeColorSpaceOperator, 0, StrokeColorSpaceOperator.Length);
        }
        static readonly byte[] StrokeColorSpaceOperator;
        /// <summary>
        /// The sequence node and the number are written back to back with no byte from this method
        /// between them; the only space comes after the number.
        /// </summary>
        public void ShowTextWithPositioning(NodeModel.SequenceNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(ShowTextPositionedOperator, 0, ShowTextPositionedOperator.Length);
        }
        static readonly byte[] ShowTextPositionedOperator;
        public void MoveTextPosition(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(MoveTextOperator, 0, MoveTextOperator.Length);
        }
        static readonly byte[] MoveTextOperator;
        public void AppendCubicCurve(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d, Tree.Numerics.NumericNode e, Tree.Numerics.NumericNode i) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            e.Write(this);
            stream.WriteByte(32);
            i.Write(this);
            stream.WriteByte(32);
            stream.Write(CurveToOperator, 0, CurveToOperator.Length);
        }
        static readonly byte[] CurveToOperator;
        public void SetLineJoin(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(LineJoinOperator, 0, LineJoinOperator.Length);
        }
        static readonly byte[] LineJoinOperator;
        /// <summary>
        /// Writes the name and the node one after the other, and this method adds no separator
        /// between them or before the operator.
        /// </summary>
        public void SetGraphicsStateParams(PdfNames.PdfName a, ObjectTree.TreeNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            b.Write(this);
            stream.Write(GraphicsStateOperator, 0, GraphicsStateOperator.Length);
        }
        static readonly byte[] GraphicsStateOperator;
        /// <summary>
        /// Shares GraphicsStateOperator with SetGraphicsStateParams. Here a space follows the
        /// second name, but none is written between the two names.
        /// </summary>
        public void SetGraphicsStateName(PdfNames.PdfName a, PdfNames.PdfName b) {
            stream.WriteByte(0xa);
            a.Write(this);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(GraphicsStateOperator, 0, GraphicsStateOperator.Length);
        }
        /// <summary>
        /// Unlike the other operand methods, this writes the payload's raw bytes from GetData
        /// straight to the stream instead of going through the node's own Write. The bytes sit
        /// between two newlines, so the operator starts on a line of its own. With an empty payload
        /// the output is two consecutive newlines followed by the operator.
        /// </summary>
        public void DrawImage(Payloads.BlobNode a) {
            stream.WriteByte(0xa);
            stream.Write(a.GetData(), 0, a.GetData().Length);
            stream.WriteByte(0xa);
            stream.Write(ImageOperator, 0, ImageOperator.Length);
        }
        static readonly byte[] ImageOperator;
        public void ClipEvenOdd() {
            stream.WriteByte(0xa);
            stream.Write(ClipEvenOddOperator, 0, ClipEvenOddOperator.Length);
        }
        static readonly byte[] ClipEvenOddOperator;
        public void ClipNonZero() {
            stream.WriteByte(0xa);
            stream.Write(ClipNonZeroOperator, 0, ClipNonZeroOperator.Length);
        }
        static readonly byte[] ClipNonZeroOperator;
        public void EndPath() {
            stream.WriteByte(0xa);
            stream.Write(EndPathOperator, 0, EndPathOperator.Length);
        }
        static readonly byte[] EndPathOperator;
        public void StrokeClosePath() {
            stream.WriteByte(0xa);
            stream.Write(StrokeClosePathOperator, 0, StrokeClosePathOperator.Length);
        }
        static readonly byte[] StrokeClosePathOperator;
        public void CloseAndStroke() {
            stream.WriteByte(0xa);
            stream.Write(CloseAndStrokeOperator, 0, CloseAndStrokeOperator.Length);
        }
        static readonly byte[] CloseAndStrokeOperator;
        /// <summary>
        /// Single-number layout, also used by the dash-pattern, flatness, character-spacing,
        /// horizontal-scale, line-width, gray and line-cap-style setters: a newline, the number, a
        /// space, the operator.
        /// </summary>
        public void SetMiterLimit(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(MiterLimitOperator, 0, MiterLimitOperator.Length);
        }
        static readonly byte[] MiterLimitOperator;
        public void SetDashPattern(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(DashPatternOperator, 0, DashPatternOperator.Length);
        }
        static readonly byte[] DashPatternOperator;
        public void SetRenderingIntent(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(RenderingIntentOperator, 0, RenderingIntentOperator.Length);
        }
        static readonly byte[] RenderingIntentOperator;
        public void NextLine() {
            stream.WriteByte(0xa);
            stream.Write(NextLineOperator, 0, NextLineOperator.Length);
        }
        static readonly byte[] NextLineOperator;
        /// <summary>
        /// Writes each key of the tree node followed by its child, in GetKeys order, and then the
        /// operator. If the keys are X and Y and the child of Y reports IsEmpty, the output is X, a
        /// space unless the child of X is raw, the child of X, then Y, the same conditional space
        /// and the child of Y, and finally the operator with no space before it. With no keys the
        /// flag stays false, so a single space precedes the operator.
        /// </summary>
        public void SetExtGState(ObjectTree.TreeNode a) {
            var lastWasEmpty = false;
            foreach (var key in a.GetKeys()) {
                key.WriteTo(this);
                var child = a.GetChild(key);
                // A raw child is written directly after its key, with no space between them.
                if (!child.IsRaw()) {
                    stream.WriteByte(32);
                }
                child.Write(this);
                // This flag is overwritten on each pass, so only the IsEmpty result of the last
                // child decides whether a space comes before the operator.
                lastWasEmpty = child.IsEmpty();
            }
            if (!lastWasEmpty) {
                stream.WriteByte(32);
            }
            stream.Write(ExtGStateOperator, 0, ExtGStateOperator.Length);
        }
        static readonly byte[] ExtGStateOperator;
        public void SetFlatness(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(FlatnessOperator, 0, FlatnessOperator.Length);
        }
        static readonly byte[] FlatnessOperator;
        /// <summary>
        /// The integer operand writes itself, followed by a space and the operator. ShowTextValues
        /// and ShowTextLines use the same layout, each with its own operator array.
        /// </summary>
        public void ShowTextItems(PdfIntegers.PdfInteger a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(ShowTextItemsOperator, 0, ShowTextItemsOperator.Length);
        }
        static readonly byte[] ShowTextItemsOperator;
        public void ShowTextValues(PdfIntegers.PdfInteger a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(ShowTextStringOperator, 0, ShowTextStringOperator.Length);
        }
        static readonly byte[] ShowTextStringOperator;
        /// <summary>
        /// Writes four coordinates in argument order, each followed by a space. DrawBezierY,
        /// AppendRectangle and the two CMYK setters use the same four-operand layout with different
        /// operators.
        /// </summary>
        public void DrawBezierV(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            stream.Write(BezierVOperator, 0, BezierVOperator.Length);
        }
        static readonly byte[] BezierVOperator;
        public void DrawBezierY(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            stream.Write(BezierYOperator, 0, BezierYOperator.Length);
        }
        static readonly byte[] BezierYOperator;
        /// <summary>
        /// Two coordinates, then the operator. MoveTo below differs only in which operator array it
        /// writes.
        /// </summary>
        public void LineTo(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(LineToOperator, 0, LineToOperator.Length);
        }
        static readonly byte[] LineToOperator;
        public void MoveTo(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(MoveToOperator, 0, MoveToOperator.Length);
        }
        static readonly byte[] MoveToOperator;
        public void SetCharacterSpacing(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(CharacterSpacingOperator, 0, CharacterSpacingOperator.Length);
        }
        static readonly byte[] CharacterSpacingOperator;
        public void SetWordSpacing(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(WordSpacingOperator, 0, WordSpacingOperator.Length);
        }
        static readonly byte[] WordSpacingOperator;
        /// <summary>
        /// Takes no operands. EndMarkedContentSequence writes its own operator the same way, and
        /// nothing here pairs the two calls.
        /// </summary>
        public void BeginMarkedContentSequence() {
            stream.WriteByte(0xa);
            stream.Write(BeginMarkedContentOperator, 0, BeginMarkedContentOperator.Length);
        }
        static readonly byte[] BeginMarkedContentOperator;
        public void EndMarkedContentSequence() {
            stream.WriteByte(0xa);
            stream.Write(EndMarkedContentOperator, 0, EndMarkedContentOperator.Length);
        }
        static readonly byte[] EndMarkedContentOperator;
        public void ClosePathOnly() {
            stream.WriteByte(0xa);
            stream.Write(ClosePathOperator, 0, ClosePathOperator.Length);
        }
        static readonly byte[] ClosePathOperator;
        public void SetCmykFillColor(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            stream.Write(CmykFillColorOperator, 0, CmykFillColorOperator.Length);
        }
        static readonly byte[] CmykFillColorOperator;
        /// <summary>
        /// Three operands, each followed by a space. SetGrayFillColor uses this same three-operand
        /// layout with its own operator array.
        /// </summary>
        public void SetRgbFillColor(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            stream.Write(RgbFillColorOperator, 0, RgbFillColorOperator.Length);
        }
        static readonly byte[] RgbFillColorOperator;
        public void SetGrayFillColor(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            stream.Write(GrayFillColorOperator, 0, GrayFillColorOperator.Length);
        }
        static readonly byte[] GrayFillColorOperator;
        /// <summary>
        /// Converts the enum through ToRenderingIntentName first, then writes the resulting name
        /// like any other name operand. This path ends in RenderingIntentValueOperator, which is a
        /// different array from the one SetRenderingIntent writes after a name the caller supplies.
        /// </summary>
        public void ApplyRenderingIntent(ColorRendering.RenderingIntent a) {
            stream.WriteByte(0xa);
            ToRenderingIntentName(a).Write(this);
            stream.WriteByte(32);
            stream.Write(RenderingIntentValueOperator, 0, RenderingIntentValueOperator.Length);
        }
        static readonly byte[] RenderingIntentValueOperator;
        public void ShowNextLineText() {
            stream.WriteByte(0xa);
            stream.Write(NextLineTextOperator, 0, NextLineTextOperator.Length);
        }
        static readonly byte[] NextLineTextOperator;
        public void ShowTextWithSpacing() {
            stream.WriteByte(0xa);
            stream.Write(TextWithSpacingOperator, 0, TextWithSpacingOperator.Length);
        }
        static readonly byte[] TextWithSpacingOperator;
        /// <summary>
        /// Writes any number of operands, each followed by a space. With three operands the output
        /// is a newline, "a b c " and the operator; with an empty array the operator follows the
        /// newline directly.
        /// </summary>
        public void ShowGlyphs(Tree.Numerics.NumericNode[] a) {
            stream.WriteByte(0xa);
            foreach (var operand in a) {
                operand.Write(this);
                stream.WriteByte(32);
            }
            stream.Write(ShowGlyphsOperator, 0, ShowGlyphsOperator.Length);
        }
        static readonly byte[] ShowGlyphsOperator;
        public void DrawGlyphPositions(Tree.Numerics.NumericNode[] a) {
            stream.WriteByte(0xa);
            foreach (var operand in a) {
                operand.Write(this);
                stream.WriteByte(32);
            }
            stream.Write(GlyphPositionsOperator, 0, GlyphPositionsOperator.Length);
        }
        static readonly byte[] GlyphPositionsOperator;
        /// <summary>
        /// Unlike ShowGlyphs, this writes a space only between operands, so the font name follows
        /// the last operand with nothing in between. A space then separates the font name from the
        /// shared GlyphPositionsOperator. With operands p, q and r the bytes are a newline, "p q
        /// r", the font name, a space and the operator. An empty array puts the font name right
        /// after the newline.
        /// </summary>
        public void DrawGlyphPositionsWithFont(Tree.Numerics.NumericNode[] a, PdfNames.PdfName font) {
            stream.WriteByte(0xa);
            for (var index = 0; index < a.Length; index++) {
                var operand = a[index];
                operand.Write(this);
                // Comparing against a.Length - 1 skips the separator after the final operand only;
                // a single-element array gets no separator at all.
                if (index != a.Length - 1) {
                    stream.WriteByte(32);
                }
            }
            font.Write(this);
            stream.WriteByte(32);
            stream.Write(GlyphPositionsOperator, 0, GlyphPositionsOperator.Length);
        }
        /// <summary>
        /// Uses the same trailing-space array layout as ShowGlyphs and ends in TextRiseOperator.
        /// </summary>
        public void SetTextRise(Tree.Numerics.NumericNode[] a) {
            stream.WriteByte(0xa);
            foreach (var operand in a) {
                operand.Write(this);
                stream.WriteByte(32);
            }
            stream.Write(TextRiseOperator, 0, TextRiseOperator.Length);
        }
        static readonly byte[] TextRiseOperator;
        public void SetWordSpacingArray(Tree.Numerics.NumericNode[] a) {
            stream.WriteByte(0xa);
            foreach (var operand in a) {
                operand.Write(this);
                stream.WriteByte(32);
            }
            stream.Write(WordSpacingArrayOperator, 0, WordSpacingArrayOperator.Length);
        }
        static readonly byte[] WordSpacingArrayOperator;
        /// <summary>
        /// Mirrors DrawGlyphPositionsWithFont: spaces go between operands only, then come the font
        /// name, a space and WordSpacingArrayOperator. SetWordSpacingArray ends with that same
        /// array.
        /// </summary>
        public void SetWordSpacingArrayWithFont(Tree.Numerics.NumericNode[] a, PdfNames.PdfName font) {
            stream.WriteByte(0xa);
            for (var index = 0; index < a.Length; index++) {
                var operand = a[index];
                operand.Write(this);
                if (index != a.Length - 1) {
                    stream.WriteByte(32);
                }
            }
            font.Write(this);
            stream.WriteByte(32);
            stream.Write(WordSpacingArrayOperator, 0, WordSpacingArrayOperator.Length);
        }
        public void SetTextRenderMode(PdfNames.PdfName a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(TextRenderModeOperator, 0, TextRenderModeOperator.Length);
        }
        static readonly byte[] TextRenderModeOperator;
        /// <summary>
        /// Writes a bare operator on a new line. EndInlineImageData below does the same with a
        /// different operator array.
        /// </summary>
        public void EndInlineImage() {
            stream.WriteByte(0xa);
            stream.Write(EndInlineImageOperator, 0, EndInlineImageOperator.Length);
        }
        static readonly byte[] EndInlineImageOperator;
        public void SetHorizontalScale(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(HorizontalScaleOperator, 0, HorizontalScaleOperator.Length);
        }
        static readonly byte[] HorizontalScaleOperator;
        /// <summary>
        /// Two numeric operands, each followed by a space. SetTextOffset has the identical layout
        /// with its own operator.
        /// </summary>
        public void SetTextLeading(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(TextLeadingOperator, 0, TextLeadingOperator.Length);
        }
        static readonly byte[] TextLeadingOperator;
        public void SetTextOffset(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(TextOffsetOperator, 0, TextOffsetOperator.Length);
        }
        static readonly byte[] TextOffsetOperator;
        /// <summary>
        /// The name comes first, then the number, each followed by a space.
        /// </summary>
        public void SetTextFontSize(PdfNames.PdfName a, Tree.Numerics.NumericNode b) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            stream.Write(TextFontSizeOperator, 0, TextFontSizeOperator.Length);
        }
        static readonly byte[] TextFontSizeOperator;
        /// <summary>
        /// The blob writes itself through this writer, and the operator follows its last byte
        /// directly; DrawImage puts a newline before its operator, but this method adds none.
        /// </summary>
        public void DrawInlineImage(Payloads.BlobNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.Write(InlineImageOperator, 0, InlineImageOperator.Length);
        }
        static readonly byte[] InlineImageOperator;
        /// <summary>
        /// The sequence node writes itself and the operator follows at once, with no separator from
        /// this method.
        /// </summary>
        public void BeginForm(NodeModel.SequenceNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.Write(BeginFormOperator, 0, BeginFormOperator.Length);
        }
        static readonly byte[] BeginFormOperator;
        public void SetLineWidth(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(LineWidthOperator, 0, LineWidthOperator.Length);
        }
        static readonly byte[] LineWidthOperator;
        /// <summary>
        /// Uses the same six-operand layout as SetTextMatrix and ConcatenateMatrix and ends in
        /// TransformOperator.
        /// </summary>
        public void ApplyTransform(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d, Tree.Numerics.NumericNode e, Tree.Numerics.NumericNode i) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            e.Write(this);
            stream.WriteByte(32);
            i.Write(this);
            stream.WriteByte(32);
            stream.Write(TransformOperator, 0, TransformOperator.Length);
        }
        static readonly byte[] TransformOperator;
        public void ShowTextLines(PdfIntegers.PdfInteger a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(ShowTextLinesOperator, 0, ShowTextLinesOperator.Length);
        }
        static readonly byte[] ShowTextLinesOperator;
        public void SetStrokeGray(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(StrokeGrayOperator, 0, StrokeGrayOperator.Length);
        }
        static readonly byte[] StrokeGrayOperator;
        public void SetFillGray(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(FillGrayOperator, 0, FillGrayOperator.Length);
        }
        static readonly byte[] FillGrayOperator;
        public void SetLineCapStyle(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(LineCapStyleOperator, 0, LineCapStyleOperator.Length);
        }
        static readonly byte[] LineCapStyleOperator;
        public void SetCmykStrokeColor(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            stream.Write(CmykStrokeColorOperator, 0, CmykStrokeColorOperator.Length);
        }
        static readonly byte[] CmykStrokeColorOperator;
        /// <summary>
        /// A single number, a space, then MarkedContentTagOperator.
        /// </summary>
        public void SetMarkedContentTag(Tree.Numerics.NumericNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            stream.Write(MarkedContentTagOperator, 0, MarkedContentTagOperator.Length);
        }
        static readonly byte[] MarkedContentTagOperator;
        public void EndInlineImageData() {
            stream.WriteByte(0xa);
            stream.Write(EndInlineImageDataOperator, 0, EndInlineImageDataOperator.Length);
        }
        static readonly byte[] EndInlineImageDataOperator;
        /// <summary>
        /// Writes only the operator, alone on a new line.
        /// </summary>
        public void BeginCompatibilitySection() {
            stream.WriteByte(0xa);
            stream.Write(BeginCompatibilityOperator, 0, BeginCompatibilityOperator.Length);
        }
        static readonly byte[] BeginCompatibilityOperator;
        public void AppendRectangle(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Tree.Numerics.NumericNode c, Tree.Numerics.NumericNode d) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            stream.WriteByte(32);
            c.Write(this);
            stream.WriteByte(32);
            d.Write(this);
            stream.WriteByte(32);
            stream.Write(RectangleOperator, 0, RectangleOperator.Length);
        }
        static readonly byte[] RectangleOperator;
        /// <summary>
        /// As in DrawInlineImage, the blob writes itself and the operator follows it directly.
        /// </summary>
        public void DrawXObject(Payloads.BlobNode a) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.Write(XObjectOperator, 0, XObjectOperator.Length);
        }
        static readonly byte[] XObjectOperator;
        /// <summary>
        /// A space separates the two numbers, but the blob follows the second number with no
        /// separator, and the operator follows the blob.
        /// </summary>
        public void DrawXObjectWithBounds(Tree.Numerics.NumericNode a, Tree.Numerics.NumericNode b, Payloads.BlobNode c) {
            stream.WriteByte(0xa);
            a.Write(this);
            stream.WriteByte(32);
            b.Write(this);
            c.Write(this);
            stream.Write(XObjectWithBoundsOperator, 0, XObjectWithBoundsOperator.Length);
        }
        static readonly byte[] XObjectWithBoundsOperator;
        public void SetColorSpaceObject(PdfContentOperations.ContentOperation a) {
        }
        public void EndCompatibilitySection() {
        }
        /// <summary>
        /// Maps the four listed intents to names built from App.Caching2.CacheKey constants and
        /// creates a new PdfName on each call. Any other enum value returns null.
        /// </summary>
        static PdfNames.PdfName ToRenderingIntentName(ColorRendering.RenderingIntent a) {
            switch (a) {
            case ColorRendering.RenderingIntent.RelativeColorimetric:
                return new PdfNames.PdfName(App.Caching2.CacheKey.RelativeColorimetric);
            case ColorRendering.RenderingIntent.AbsoluteColorimetric:
                return new PdfNames.PdfName(App.Caching2.CacheKey.AbsoluteColorimetric);
            case ColorRendering.RenderingIntent.Perceptual:
                return new PdfNames.PdfName(App.Caching2.CacheKey.Perceptual);
            case ColorRendering.RenderingIntent.Saturation:
                return new PdfNames.PdfName(App.Caching2.CacheKey.Saturation);
            default:
                return null;
            }
        }
        public int WriteBytes(PdfReferences.ObjectReference a) {
            return 0;
        }
        /// <summary>
        /// Byte-sink member that operand nodes write through. It forwards the byte unchanged, so
        /// operand output and the class's own separator writes land in one ordered stream.
        /// </summary>
        public void WriteByte(byte a) {
            stream.WriteByte(a);
        }
        /// <summary>
        /// Passes offset b and count c unchanged to Stream.Write, which throws if they fall outside
        /// the array.
        /// </summary>
        public void Write(byte[] a, int b, int c) {
            stream.Write(a, b, c);
        }
        /// <summary>
        /// Lets chunked buffers be written with a long offset and count. The copy is left to the
        /// ChunkedByteArray itself, so the data never has to be gathered into a single byte array.
        /// </summary>
        public void Write(Crypto.Core.ChunkedByteArray chunks, long offset, long count) {
            chunks.WriteTo(stream, offset, count);
        }
    }
}
