/*
 * Builds an ordered list of content-stream operations. Each emitting method appends exactly one
 * ContentOperation to the ItemList created in the constructor, so the order of calls is the order
 * of operations in the result. Operator text is fetched through
 * ResourceKeyProvider.StringLookup.GetMessage from an integer key expression. Operands are built
 * as tree nodes: names become PdfName, byte data becomes PdfString, and coordinates and lengths
 * become PdfReal. Color components go through ToNumericNode, which writes whole numbers as
 * PdfInteger, and the color-model methods share GetIdentifier to turn a model's components into
 * operands. The emitter never removes or reorders items; Output hands back the list itself for the
 * caller to read.
 */
using System;
using System.Collections.Generic;
using App.Items;
using App.Caching2;
using Geometry4;
using Geometry6;
using Geometry.Matrices;
using Colors.Cmyk;
using Colors.DeviceGray;
using Colors.Models;
using ColorRendering;
using DeviceRgbColors;
using Tree.Numerics;
using PdfNames;
using PdfContentOperations;
using PdfIntegers;
using PdfStrings;
using PdfReal = PdfNumeric.PdfReal;

namespace App.Rendering
{
    /// <summary>
    /// Holds no state besides the item list, so one instance gathers the operations of one stream
    /// and separate instances never share items.
    /// </summary>
    internal sealed class ContentEmitter 
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; every emitting method appends to it
        /// through Output.
        /// </summary>
        private readonly ItemList contentItems;
        
        /// <summary>
        /// Returns the live list rather than a copy, so items added afterwards, by the caller or by
        /// later emitting calls, appear in the same object.
        /// </summary>
        public ItemList Output() 
        {
            return this.contentItems;
        }

        /// <summary>
        /// Operations without operands use the constructor that takes only the operator text; every
        /// operand-free method below follows the same pattern.
        /// </summary>
        public void ClearClippingPath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550975922)));
        }

        public void Restore() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3880445)));
        }

        public void BeginText() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059029150)));
        }

        public void FillAndStroke() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886018267)));
        }

        /// <summary>
        /// Operands keep the given order: the string wrapped as a PdfName first, then the caller's
        /// node passed through unchanged.
        /// </summary>
        public void SetFont(string name, ObjectTree.TreeNode value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641435950), new global::Tree.Core.TreeNode[]{new PdfName(name), value}));
        }

        public void SetNamedObject(string name, PdfName value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33060098), new global::Tree.Core.TreeNode[]{new PdfName(name), value}));
        }

        public void SetTag(string name) 
        {
            // The string is wrapped as a PdfName and becomes the only operand.
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572994908), new global::Tree.Core.TreeNode[]{new PdfName(name)}));
        }

        public void ClosePath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944300394)));
        }

        public void Fill() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118601773)));
        }

        /// <summary>
        /// Writes six PdfReal operands, x then y of first, second and end. They stay reals even
        /// when the coordinates are whole numbers, unlike the color methods, which go through
        /// ToNumericNode.
        /// </summary>
        public void CurveTo(Point2 first, Point2 second, Point2 end) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907530733), new global::Tree.Core.TreeNode[]{new PdfReal(first.X), new PdfReal(first.Y), new PdfReal(second.X), new PdfReal(second.Y), new PdfReal(end.X), new PdfReal(end.Y)}));
        }

        /// <summary>
        /// Flattens the matrix into six reals in the order M11, M12, M21, M22, OffsetX, OffsetY;
        /// SetCmykFillMatrix uses the same order under a different operator key.
        /// </summary>
        public void SetCmykColor(Matrix matrix) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346792822), new global::Tree.Core.TreeNode[]{new PdfReal(matrix.M11), new PdfReal(matrix.M12), new PdfReal(matrix.M21), new PdfReal(matrix.M22), new PdfReal(matrix.OffsetX), new PdfReal(matrix.OffsetY)}));
        }

        /// <summary>
        /// The caller's PdfName is passed through as the single operand, with no lookup or check
        /// here.
        /// </summary>
        public void PaintResource(PdfName resource) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412042729), new global::Tree.Core.TreeNode[]{resource}));
        }

        public void SetFillObject(PdfName resource) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410653507), new global::Tree.Core.TreeNode[]{resource}));
        }

        /// <summary>
        /// Packs all values into one sequence operand followed by the phase, so the operation
        /// always has exactly two operands; an empty array gives an empty sequence rather than a
        /// missing operand.
        /// </summary>
        public void AddPolyline(double[] values, double phaseValue) 
        {
            NodeModel.SequenceNode arrayBuilder = new NodeModel.SequenceNode();
            // Each value becomes a PdfReal in array order, so 2 is still written as a real and
            // never turned into an integer here.
            foreach (double value in values) 
            {
                arrayBuilder.Add(new PdfReal(value));
            }

            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732087287), new global::Tree.Core.TreeNode[]{arrayBuilder, new PdfReal(phaseValue)}));
        }

        public void SetGraphicsState(PdfName resource) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058353045), new global::Tree.Core.TreeNode[]{resource}));
        }

        public void EndPath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058353029)));
        }

        public void BeginClip() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084384105)));
        }

        public void EndClip() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426105893)));
        }

        public void StrokePath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878180042)));
        }

        public void FillPath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230933000)));
        }

        /// <summary>
        /// The luminance passes through ToNumericNode, so 0.0 or 1.0 is written as an integer and
        /// 0.5 as a real.
        /// </summary>
        public void SetFillRect(DeviceGrayColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063729491), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Luminance)}));
        }

        public void SetStrokeRect(DeviceGrayColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057250793), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Luminance)}));
        }

        /// <summary>
        /// Takes the name as given, with no check against the four intents that SetRenderIntent
        /// maps.
        /// </summary>
        public void SetRenderingIntent(PdfName name) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356948792), new global::Tree.Core.TreeNode[]{name}));
        }

        public void Concat() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600383309)));
        }

        public void SetLineWidth(double width) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667054724), new global::Tree.Core.TreeNode[]{new PdfReal(width)}));
        }

        /// <summary>
        /// The enum is written as its underlying integer value, so the operand depends on how that
        /// enum's members are numbered.
        /// </summary>
        public void SetLineCap(App.Pdf.Graphics.LineJoinStyle mode) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856101521), new global::Tree.Core.TreeNode[]{new PdfInteger((int)mode)}));
        }

        public void SetLineJoin(App.Pdf.Graphics.LineCapStyle kind) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942254624), new global::Tree.Core.TreeNode[]{new PdfInteger((int)kind)}));
        }

        /// <summary>
        /// Components go in cyan, magenta, yellow, black order, each through ToNumericNode: a color
        /// of 0, 0.25, 1, 0 yields integer, real, integer, integer operands.
        /// </summary>
        public void SetCmykFillColor(CmykColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097161674), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Cyan), ToNumericNode(color.Magenta), ToNumericNode(color.Yellow), ToNumericNode(color.Black)}));
        }

        public void SetCmykStrokeColor(CmykColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744513127), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Cyan), ToNumericNode(color.Magenta), ToNumericNode(color.Yellow), ToNumericNode(color.Black)}));
        }

        /// <summary>
        /// The point's X and Y become two reals; LineTo builds the same operands under a different
        /// operator key.
        /// </summary>
        public void MoveTo(Point2 point) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610912258), new global::Tree.Core.TreeNode[]{new PdfReal(point.X), new PdfReal(point.Y)}));
        }

        public void LineTo(Point2 point) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831821332), new global::Tree.Core.TreeNode[]{new PdfReal(point.X), new PdfReal(point.Y)}));
        }

        public void SetMiterLimit(double limit) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805382909), new global::Tree.Core.TreeNode[]{new PdfReal(limit)}));
        }

        /// <summary>
        /// The string is turned into a PdfName here, so callers pass plain text rather than a name
        /// node.
        /// </summary>
        public void SetLayerName(string name) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2006051755), new global::Tree.Core.TreeNode[]{new PdfName(name)}));
        }

        public void BeginShading() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102391364)));
        }

        public void EndShading() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882065317)));
        }

        public void ClipEvenOdd() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197776942)));
        }

        /// <summary>
        /// Writes left, bottom, width and height, so the rectangle is described by its lower-left
        /// corner and its size, not by two corners.
        /// </summary>
        public void SetBoundingBox(Rectangle2 rect) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383110567), new global::Tree.Core.TreeNode[]{new PdfReal(rect.GetLeft()), new PdfReal(rect.GetBottom()), new PdfReal(rect.Width), new PdfReal(rect.Height)}));
        }

        /// <summary>
        /// Red, green and blue are written in that order, each through ToNumericNode, so whole
        /// components become integers.
        /// </summary>
        public void SetStrokeRgb(DeviceRgbColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191120669), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Red), ToNumericNode(color.Green), ToNumericNode(color.Blue)}));
        }

        public void SetFillRgb(DeviceRgbColor color) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743789065), new global::Tree.Core.TreeNode[]{ToNumericNode(color.Red), ToNumericNode(color.Green), ToNumericNode(color.Blue)}));
        }

        /// <summary>
        /// The enum is turned into a name by GetRenderingIntentName before it becomes the single
        /// operand. An unmapped value throws before anything is appended, leaving the list
        /// unchanged.
        /// </summary>
        public void SetRenderIntent(RenderingIntent intent) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100146265), new global::Tree.Core.TreeNode[]{GetRenderingIntentName(intent)}));
        }

        /// <summary>
        /// Maps exactly four intents to their CacheKey names; any other value, such as an integer
        /// cast to the enum, reaches the default branch.
        /// </summary>
        private static PdfName GetRenderingIntentName(RenderingIntent intent) 
        {
            switch (intent) 
            {
            case RenderingIntent.AbsoluteColorimetric: return new PdfName(CacheKey.AbsoluteColorimetric);
            case RenderingIntent.Perceptual: return new PdfName(CacheKey.Perceptual);
            case RenderingIntent.RelativeColorimetric: return new PdfName(CacheKey.RelativeColorimetric);
            case RenderingIntent.Saturation: return new PdfName(CacheKey.Saturation);
            // The looked-up message is joined with the intent's ToString, so an undefined value 7
            // ends the message with 7.
            default: throw new Exception(string.Concat(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483575965), intent.ToString()));
            }
        }

        public void BeginForm() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587876091)));
        }

        public void EndForm() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944289564)));
        }

        /// <summary>
        /// One operand per component of the model, produced by GetIdentifier; a model with no
        /// components yields an operation with no operands.
        /// </summary>
        public void SetDashArray(ColorModel model) 
        {
            ContentOperation operation = new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319587808), GetIdentifier(model));
            Output().Add(operation);
        }

        public void AppendDashArray(ColorModel model) 
        {
            ContentOperation operation = new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550969724), GetIdentifier(model));
            Output().Add(operation);
        }

        /// <summary>
        /// Combines the model's components with a trailing name. The operator key differs between
        /// the empty and non-empty cases, so the two branches emit different operations.
        /// </summary>
        public void AppendToArray(ColorModel model, PdfName value) 
        {
            NumericNode[] numbers = GetIdentifier(model);
            // With no components only the name is written, under its own operator key.
            if (numbers.Length == 0) 
            {
                Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799110176), new global::Tree.Core.TreeNode[]{value}));
            } 
            else 
            {
                // Sized one slot larger than the component count so the name lands last: with
                // three components the array has four entries and the name sits at index 3.
                global::Tree.Core.TreeNode[] content = new global::Tree.Core.TreeNode[numbers.Length + 1];
                // Copies the component nodes into the front of the wider array, keeping their
                // index order.
                Array.Copy(numbers, content, numbers.Length);
                content[numbers.Length] = value;
                Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495498390), content));
            }
        }

        public void SetWidths(ColorModel model) 
        {
            ContentOperation operation = new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294697245), GetIdentifier(model));
            Output().Add(operation);
        }

        public void SetGlyphs(ColorModel model) 
        {
            ContentOperation operation = new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88816835), GetIdentifier(model));
            Output().Add(operation);
        }

        /// <summary>
        /// Same layout as AppendToArray, with each branch using its own operator key.
        /// </summary>
        public void AppendToGlyphArray(ColorModel model, PdfName value) 
        {
            NumericNode[] numbers = GetIdentifier(model);
            if (numbers.Length == 0) 
            {
                Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372863836), new global::Tree.Core.TreeNode[]{value}));
            } 
            else 
            {
                global::Tree.Core.TreeNode[] content = new global::Tree.Core.TreeNode[numbers.Length + 1];
                Array.Copy(numbers, content, numbers.Length);
                content[numbers.Length] = value;
                Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641435900), content));
            }
        }

        /// <summary>
        /// Reads model[i] for each index below ComponentCount and converts each value with
        /// ToNumericNode. The result length therefore equals the component count, and zero
        /// components give an empty array.
        /// </summary>
        private static NumericNode[] GetIdentifier(ColorModel model) 
        {
            NumericNode[] identifier = new NumericNode[model.ComponentCount()];
            // ComponentCount is evaluated again on each pass; it must keep returning the value
            // used to size the array, or the loop would index past the end.
            for (int i = 0; i < model.ComponentCount(); i++) 
            {
                identifier[i] = ToNumericNode(model[i]);
            }

            return identifier;
        }

        public void SetDecode(PdfName name) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703041181), new global::Tree.Core.TreeNode[]{name}));
        }

        public void BeginInlineImage() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630087858)));
        }

        public void SetFlatness(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600385399), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));
        }

        public void MoveToRelative(double x, double y) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878176626), new global::Tree.Core.TreeNode[]{new PdfReal(x), new PdfReal(y)}));
        }

        public void AppendRectangle(double x, double y) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175002822), new global::Tree.Core.TreeNode[]{new PdfReal(x), new PdfReal(y)}));
        }

        /// <summary>
        /// Operands are the name first, then the value as a real.
        /// </summary>
        public void SetTextMatrixRow(PdfName name, double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121189187), new global::Tree.Core.TreeNode[]{name, new PdfReal(value)}));
        }

        /// <summary>
        /// The bytes are wrapped in a PdfString as the sole operand; SetInlineData does the same
        /// under a different operator key.
        /// </summary>
        public void WriteRawBytes(byte[] data) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480884528), new global::Tree.Core.TreeNode[]{new PdfString(data)}));
        }

        /// <summary>
        /// Builds one sequence operand from all patterns in the collection's enumeration order. An
        /// empty collection still appends an operation, carrying an empty sequence.
        /// </summary>
        public void SetPointArray(ICollection<PdfRenderer.ContentStreamRenderer.DashPattern> patterns) 
        {
            NodeModel.SequenceNode builder = new NodeModel.SequenceNode();
            // The enumerator is walked by hand and disposed in the finally block, so it is
            // released even if building an entry throws.
            IEnumerator<PdfRenderer.ContentStreamRenderer.DashPattern> enumerator = patterns.GetEnumerator();
            try 
            {
                while (enumerator.MoveNext()) 
                {
                    PdfRenderer.ContentStreamRenderer.DashPattern pattern = enumerator.Current;
                    // A phase within the helper's tolerance of zero is left out, so that entry
                    // contributes only its pattern string; otherwise the phase comes before the
                    // string.
                    if (!MathHelpers.MathHelper.AreApproxEqual(pattern.GetPhase(), 0d)) 
                    {
                        // Rounded to one decimal before conversion: 2.46 becomes 2.5 and is
                        // written as a real, while 3.04 becomes 3 and is written as an integer.
                        // Math.Round here uses its default round-half-to-even rule for midpoints.
                        builder.Add(ToNumericNode(Math.Round(pattern.GetPhase(), 1)));
                    }

                    builder.Add(new PdfString(pattern.GetPattern()));
                }
            } 
            finally 
            {
                if (enumerator != null) 
                {
                    enumerator.Dispose();
                }
            }

            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1976011194), new global::Tree.Core.TreeNode[]{builder}));
        }

        public void SetTextRise(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531658590), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));    
        }

        public void SetCmykFillMatrix(Matrix matrix) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136096594), new global::Tree.Core.TreeNode[]{new PdfReal(matrix.M11), new PdfReal(matrix.M12), new PdfReal(matrix.M21), new PdfReal(matrix.M22), new PdfReal(matrix.OffsetX), new PdfReal(matrix.OffsetY)}));    
        }

        /// <summary>
        /// The mode is written as the integer given, with no range check here.
        /// </summary>
        public void SetRenderMode(int mode) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102404562), new global::Tree.Core.TreeNode[]{new PdfInteger(mode)}));
        }

        public void SetCharSpacing(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014317104), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));
        }

        public void SetWordSpacing(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861753955), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));
        }

        public void SetHorizontalScale(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171811888), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));
        }

        /// <summary>
        /// Four reals: x and y of first, then x and y of second.
        /// </summary>
        public void MoveTextPosition(Point2 first, Point2 second) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882065483), new global::Tree.Core.TreeNode[]{new PdfReal(first.X), new PdfReal(first.Y), new PdfReal(second.X), new PdfReal(second.Y)}));
        }

        public void SetLeading(double value) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732086365), new global::Tree.Core.TreeNode[]{new PdfReal(value)}));
        }

        public void NextLine() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695756813)));
        }

        public void CloseSubpath() 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424740958)));
        }

        public void SetTextOffset(Point2 first, Point2 last) 
        {
            // Same operand layout as MoveTextPosition, under a different operator key.
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3880691), new global::Tree.Core.TreeNode[]{new PdfReal(first.X), new PdfReal(first.Y), new PdfReal(last.X), new PdfReal(last.Y)}));
        }

        public void SetInlineData(byte[] data) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169269656), new global::Tree.Core.TreeNode[]{new PdfString(data)}));
        }

        /// <summary>
        /// Operands are x, y, then the bytes as a PdfString, in that order.
        /// </summary>
        public void DrawImageBytes(double x, double y, byte[] data) 
        {
            Output().Add(new ContentOperation(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596879308), new global::Tree.Core.TreeNode[]{new PdfReal(x), new PdfReal(y), new PdfString(data)}));
        }

        /// <summary>
        /// Chooses the operand type by whether the value is whole. When Math.Floor returns the
        /// value itself, there is no fractional part.
        /// </summary>
        private static NumericNode ToNumericNode(double value) 
        {
            // NaN fails this test, since NaN never compares equal, and is written as a real. -2.0
            // passes and becomes integer -2, while -2.5 floors to -3 and stays a real.
            bool isInteger = Math.Floor(value) == value;
            NumericNode node;
            if (isInteger) 
            {
                // Whole values are expected within int range, because the narrowing cast does not
                // keep larger magnitudes such as 3e10.
                node = new PdfInteger((int)value);
            } 
            else 
            {
                node = new PdfReal(value);
            }

            return node;
        }

        /// <summary>
        /// Each emitter starts with its own empty list, so operations from different instances
        /// never mix.
        /// </summary>
        public ContentEmitter() 
        {
            this.contentItems = new ItemList();
        }
    }
}
