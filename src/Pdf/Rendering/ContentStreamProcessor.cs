/*
 * Converts content-stream operators into changes on a graphics state stack and into element
 * objects handed to abstract painting sinks. Several operators add segments to Path, and PaintPath
 * later turns the collected geometry into a PathShape, applying any clip that a clip operator left
 * pending. Text operators keep two matrices: CurrentMatrix, the line start that translations build
 * on, and the state's text matrix, which also moves forward as each string is shown. IsStarted
 * gates every text-showing operator: FillPath sets it and ClipNonZero clears it. Inline images
 * take three calls in order, StrokePath, SetExtGState and then DrawImage, tracked by inInlineImage
 * and inlineImageParameters.
 */
using System;
using System.Collections.Generic;
using App.Caching2;
using App.Document;
using App.Elements;
using App.Geometry2;
using App.Pdf.Graphics;
using App.Rendering.State;
using BooleanNodes;
using ColorRendering;
using ColorSpaces;
using ColorSpaceObjects;
using Colors.Cmyk;
using Colors.DeviceGray;
using Constraints;
using ParentTrees;
using ContentOperators;
using Crypto.Cipher;
using Crypto.Core;
using DataSources;
using Pdf.XObjects;
using Elements2;
using FontModels;
using Geometry.Matrices;
using NodeEntries;
using NodeModel;
using NodeTags;
using ObjectWrappers;
using PathBuilding;
using PathShapes;
using Payloads;
using Pdf.Annotations2;
using PdfContentOperations;
using PdfIntegers;
using PdfNames;
using PdfObjectBases;
using PdfEncodedStreams;
using PdfStructureTree;
using Primitives;
using DeviceRgbColors;
using Pdf.Shading;
using Shapes;
using Shapes3;
using StructureTreeNodes;
using TextLayout;
using FormattedTexts;
using TextRunSets;
using Tree.Numerics;
using Pdf.Pattern;
namespace Pdf.Rendering
{
    internal abstract partial class ContentStreamProcessor : IContentOperators
    {
        /// <summary>
        /// Graphics state stack that every setter writes to and every CurrentState() read comes
        /// from; EndMarkedContentSequence pushes a state and ClosePathOnly pops it.
        /// </summary>
        protected GraphicsStateStack Renderer;
        /// <summary>
        /// Line-start matrix that TranslateText builds on. ApplyTransform replaces it, ClipNonZero
        /// resets it to identity, and shown text never advances it, so a line move starts from the
        /// last line start rather than from the end of the text.
        /// </summary>
        protected Matrix CurrentMatrix;
        /// <summary>
        /// Name-keyed lookup for color spaces, XObjects, ExtGStates, patterns, shadings and fonts;
        /// a lookup that returns null makes most callers throw.
        /// </summary>
        protected ResourceCache Resources;
        /// <summary>
        /// Collects segments from MoveTo, LineTo, SetTextMatrix, SetCmykFillColor,
        /// SetCmykStrokeColor and AppendRectangle until PaintPath calls ExtractGeometry.
        /// </summary>
        protected PathBuilder Path;
        /// <summary>
        /// Text-showing and text-positioning operators throw while this is false; FillPath sets it
        /// and ClipNonZero clears it.
        /// </summary>
        protected bool IsStarted;
        /// <summary>
        /// Clip rule waiting for the next PaintPath. EndInlineImageData sets NonZero and
        /// BeginCompatibilitySection sets EvenOdd, and the last one set before painting wins.
        /// PaintPath applies it once and then resets it to None.
        /// </summary>
        private ClipMode pendingClip;
        /// <summary>
        /// Parameter dictionary given by SetExtGState; DrawImage reads it, clears its children and
        /// sets it back to null.
        /// </summary>
        private ObjectTree.TreeNode inlineImageParameters;
        /// <summary>
        /// True from StrokePath until DrawImage finishes reading parameters; a second StrokePath
        /// before then throws.
        /// </summary>
        private bool inInlineImage;
        /// <summary>
        /// FormattedText elements shown while the text rendering mode is 4 or higher; ClipNonZero
        /// turns them into one clip and empties the list.
        /// </summary>
        private readonly ElementList textClipElements;
        /// <summary>
        /// Structure element created from the constructor's structureId and passed into every
        /// element this class builds.
        /// </summary>
        protected StructureElement Structure;
        /// <summary>
        /// Abstract sinks for subclasses. PaintImage, ShowTextRun, PaintPattern, PaintShading,
        /// PaintType3Glyph and PaintOutlineGlyph are called with elements built below; the rest
        /// have no caller here.
        /// </summary>
        public abstract void SetFontResource(PdfName name, ObjectTree.TreeNode resource);
        public abstract void SetFontName(PdfName name, PdfName value);
        public abstract void SetLineCap(PdfName name);
        public abstract void StrokeAndFillPath();
        public abstract void MoveTextPosition(NumericNode x, NumericNode y);
        public abstract void AppendCubicCurve(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2, NumericNode x3, NumericNode y3);
        public abstract void SetGraphicsStateParams(PdfName name, ObjectTree.TreeNode parameters);
        public abstract void SetGraphicsStateName(PdfName name, PdfName value);
        public abstract void ClipEvenOdd();
        public abstract void EndPath();
        public abstract void SetWordSpacing(PdfName name);
        public abstract void SetColorSpaceObject(ContentOperation operation);
        public abstract void EndCompatibilitySection();
        public abstract void PaintImage(FormattedText text);
        public abstract void ShowTextRun(PathShape shape);
        public abstract void PaintPattern(StructureElementWrapper element);
        public abstract void PaintShading(Annotation annotation);
        public abstract void PaintType3Glyph(ShadedShape shape);
        public abstract void PaintOutlineGlyph(ShapeElement element);
        /// <summary>
        /// Starts with an empty path, an identity line matrix and a stack in its default state.
        /// </summary>
        protected ContentStreamProcessor(ResourceCache resources, int? structureId)
        {
            textClipElements = new ElementList();
            Resources = resources;
            Renderer = new GraphicsStateStack();
            CurrentMatrix = Matrix.CreateIdentity();
            Path = new PathBuilder();
            Structure = new StructureElement(structureId);
        }
        /// <summary>
        /// Matches the other constructor except that the stack starts from initialState. A new
        /// field needs setting in both constructors.
        /// </summary>
        protected ContentStreamProcessor(ResourceCache resources, int? structureId, GraphicsStateParameters initialState)
        {
            textClipElements = new ElementList();
            Resources = resources;
            Renderer = new GraphicsStateStack(initialState);
            CurrentMatrix = Matrix.CreateIdentity();
            Path = new PathBuilder();
            Structure = new StructureElement(structureId);
        }
        /// <summary>
        /// Closes the open figure before painting with FillStroke; EndText paints the same way but
        /// leaves the figure open.
        /// </summary>
        public virtual void BeginText()
        {
            Path.CloseFigure();
            PaintPath(DataSource.FillStroke);
        }
        public virtual void EndText()
        {
            PaintPath(DataSource.FillStroke);
        }
        /// <summary>
        /// Same close-then-paint pattern as BeginText, using the even-odd fill-and-stroke data
        /// source.
        /// </summary>
        public virtual void SaveGraphicsState()
        {
            Path.CloseFigure();
            PaintPath(DataSource.FillStrokeEvenOdd);
        }
        public virtual void RestoreGraphicsState()
        {
            PaintPath(DataSource.FillStrokeEvenOdd);
        }
        /// <summary>
        /// Enables the text operators. The matrices are not reset here; ClipNonZero resets them
        /// when it clears the flag.
        /// </summary>
        public virtual void FillPath()
        {
            IsStarted = true;
        }
        /// <summary>
        /// Adds one cubic segment to Path: two control points, then the end point.
        /// </summary>
        public virtual void SetTextMatrix(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2, NumericNode x3, NumericNode y3)
        {
            Path.CurveTo(x1.GetDoubleValue(), y1.GetDoubleValue(), x2.GetDoubleValue(), y2.GetDoubleValue(), x3.GetDoubleValue(), y3.GetDoubleValue());
        }
        /// <summary>
        /// Passes the six operands to the stack in a b c d e f order, converted to doubles.
        /// </summary>
        public virtual void ConcatenateMatrix(NumericNode m11, NumericNode m12, NumericNode m21, NumericNode m22, NumericNode dx, NumericNode dy)
        {
            Renderer.ConcatenateMatrix(m11.GetDoubleValue(), m12.GetDoubleValue(), m21.GetDoubleValue(), m22.GetDoubleValue(), dx.GetDoubleValue(), dy.GetDoubleValue());
        }
        /// <summary>
        /// Device Gray, RGB, CMYK and Pattern names become color spaces straight from the name,
        /// with no resource lookup. Any other name must exist in Resources. In both cases the
        /// stroke color is replaced by the space's blank color.
        /// </summary>
        public virtual void SetFillColorSpace(PdfName name)
        {
            if (name.Symbol == CacheKey.DeviceGray || name.Symbol == CacheKey.DeviceRGB || name.Symbol == CacheKey.DeviceCMYK || name.Symbol == CacheKey.Pattern)
            {
                Renderer.SetStrokeColor(ColorSpaceBase.FromSource(ColorSpaceObject.CreateFromPOS(name)).CreateBlank());
                return;
            }
            ColorSpaceBase colorSpace = Resources.GetColorSpace(name.Symbol);
            if (colorSpace == null)
            {
                // The message is two looked-up pieces with the symbol text between them; a null
                // symbol contributes nothing, because string.Concat treats null as empty.
                string prefix = ResourceKeyProvider.StringLookup.GetMessage(-1529062407 + 1460119988 ^ -68897861);
                CacheKey symbol = name.Symbol;
                string symbolText;
                if (symbol is null)
                {
                    symbolText = null;
                }
                else
                {
                    symbolText = symbol.ToString();
                }
                throw new Exception(string.Concat(prefix, symbolText, ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102360666)));
            }
            Renderer.SetStrokeColor(colorSpace.CreateBlank());
        }
        /// <summary>
        /// Mirrors SetFillColorSpace with the same direct names and the same lookup failure, but
        /// writes the blank color to the fill color.
        /// </summary>
        public virtual void SetStrokeColorSpace(PdfName name)
        {
            if (name.Symbol == CacheKey.DeviceGray || name.Symbol == CacheKey.DeviceRGB || name.Symbol == CacheKey.DeviceCMYK || name.Symbol == CacheKey.Pattern)
            {
                Renderer.SetFillColor(ColorSpaceBase.FromSource(ColorSpaceObject.CreateFromPOS(name)).CreateBlank());
                return;
            }
            ColorSpaceBase colorSpace = Resources.GetColorSpace(name.Symbol);
            if (colorSpace == null)
            {
                string prefix = ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299138551);
                CacheKey symbol = name.Symbol;
                string symbolText;
                if (symbol is null)
                {
                    symbolText = null;
                }
                else
                {
                    symbolText = symbol.ToString();
                }
                throw new Exception(string.Concat(prefix, symbolText, ResourceKeyProvider.StringLookup.GetMessage(-434567681 + -1416440918 ^ -1851035747)));
            }
            Renderer.SetFillColor(colorSpace.CreateBlank());
        }
        /// <summary>
        /// Forwards both operands to ApplyDashArray unchanged.
        /// </summary>
        public virtual void ShowTextWithPositioning(SequenceNode array, NumericNode phase)
        {
            ApplyDashArray(array, phase);
        }
        /// <summary>
        /// Every element must be numeric. The first non-numeric element throws before the state
        /// changes, because SetLineDash runs only after the loop. Example: [3 2] with phase 0
        /// becomes values {3, 2} and phase 0; an empty array passes an empty double array.
        /// </summary>
        private void ApplyDashArray(SequenceNode array, NumericNode phase)
        {
            double[] values = new double[array.Count];
            for (int index = 0; index < array.Count; index++)
            {
                Tree.Core.TreeNode item = array.GetChild(index);
                if (item.IsNumeric())
                {
                    values[index] = item.AsNumeric().GetDoubleValue();
                }
                else
                {
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346865148));
                }
            }
            Renderer.SetLineDash(values, phase.GetDoubleValue());
        }
        /// <summary>
        /// Looks up an XObject by name and picks a sink by object kind: a dictionary goes to
        /// PaintOutlineGlyph, an array to PaintPattern and a stream to PaintShading. Anything else
        /// throws.
        /// </summary>
        public virtual void SetLineJoin(PdfName name)
        {
            PdfObjectBase resource = Resources.GetXObject(name.Symbol);
            if (resource.IsDictionary())
            {
                // Only the dictionary branch pushes a state first and pops it after the sink
                // returns, so state changes made during that painting do not last. This branch
                // also uses CreateLayout where the others use CreateBaseLayout.
                EndMarkedContentSequence();
                PaintOutlineGlyph(new ShapeElement(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateLayout(), resource.AsDictionary()));
                ClosePathOnly();
                return;
            }
            if (resource.IsArray())
            {
                PaintPattern(new StructureElementWrapper(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateBaseLayout(), resource.AsArray()));
                return;
            }
            if (resource.IsStream())
            {
                PaintShading(new Annotation(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateBaseLayout(), resource.AsStream()));
                return;
            }
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169276140));
        }
        /// <summary>
        /// Ends a text section by clearing IsStarted and putting both text matrices back to
        /// identity.
        /// </summary>
        public virtual void ClipNonZero()
        {
            IsStarted = false;
            Renderer.SetTextMatrix(Matrix.CreateIdentity());
            CurrentMatrix = Matrix.CreateIdentity();
            if (textClipElements.Count > 0)
            {
                // The collected elements are cloned before Clear, so the clip keeps them after the
                // list is emptied. All text shown in clipping modes since the last call becomes a
                // single non-zero clip.
                NodeEntry clip = new NodeEntry(textClipElements.Clone(), NodeTag.NonZero);
                Renderer.AddClip(clip);
                textClipElements.Clear();
            }
        }
        /// <summary>
        /// Paints with the Fill data source and does not close the figure first.
        /// </summary>
        public virtual void StrokeClosePath()
        {
            PaintPath(DataSource.Fill);
        }
        /// <summary>
        /// Paints with FillEvenOdd and, like StrokeClosePath, leaves the figure open.
        /// </summary>
        public virtual void CloseAndStroke()
        {
            PaintPath(DataSource.FillEvenOdd);
        }
        /// <summary>
        /// Turns the single operand into a DeviceGrayColor and makes it the stroke color;
        /// SetDashPattern does the same for the fill color.
        /// </summary>
        public virtual void SetMiterLimit(NumericNode value)
        {
            Renderer.SetStrokeColor(new DeviceGrayColor(value.GetDoubleValue()));
        }
        public virtual void SetDashPattern(NumericNode value)
        {
            Renderer.SetFillColor(new DeviceGrayColor(value.GetDoubleValue()));
        }
        /// <summary>
        /// Copies each entry that the named ExtGState defines into the current state. An absent
        /// entry, whether a null reference or an empty nullable, leaves the matching setting
        /// untouched, so several of these calls layer on each other.
        /// </summary>
        public virtual void SetRenderingIntent(PdfName name)
        {
            ExtGState state = Resources.GetExtGState(name.Symbol);
            if (state.GetAlphaIsShape().HasValue)
            {
                Renderer.SetAlphaIsShape(state.GetAlphaIsShape().Value);
            }
            if (state.GetBlackGeneration() != null)
            {
                Renderer.SetBlackGeneration(state.GetBlackGeneration());
            }
            if (state.GetBlendMode() != null)
            {
                Renderer.SetBlendMode(state.GetBlendMode());
            }
            if (state.GetFlatness().HasValue)
            {
                Renderer.SetFlatness(state.GetFlatness().Value);
            }
            // The Font entry sets the font and its size together.
            if (state.Font != null)
            {
                Renderer.SetFont(state.Font.Font, state.Font.Size);
            }
            if (state.GetHalftone() != null)
            {
                Renderer.SetHalftone(state.GetHalftone());
            }
            if (state.GetLineCap().HasValue)
            {
                Renderer.SetLineCap(state.GetLineCap().Value);
            }
            // The dash entry gives both the array and the phase in one call.
            if (state.GetDashPattern() != null)
            {
                Renderer.SetLineDash(state.GetDashPattern().GetDashArray(), state.GetDashPattern().GetPhase());
            }
            if (state.GetLineJoin().HasValue)
            {
                Renderer.SetLineJoin(state.GetLineJoin().Value);
            }
            if (state.GetLineWidth().HasValue)
            {
                Renderer.SetLineWidth(state.GetLineWidth().Value);
            }
            if (state.GetMiterLimit().HasValue)
            {
                Renderer.SetMiterLimit(state.GetMiterLimit().Value);
            }
            if (state.GetFillAlpha().HasValue)
            {
                Renderer.SetFillAlpha(state.GetFillAlpha().Value);
            }
            if (state.GetFillOverprint().HasValue)
            {
                Renderer.SetFillOverprint(state.GetFillOverprint().Value);
            }
            if (state.GetOverprintMode().HasValue)
            {
                Renderer.SetOverprintMode(state.GetOverprintMode().Value);
            }
            if (state.GetRenderingIntent().HasValue)
            {
                Renderer.SetRenderingIntent(state.GetRenderingIntent().Value);
            }
            if (state.GetSmoothness().HasValue)
            {
                Renderer.SetSmoothness(state.GetSmoothness().Value);
            }
            if (state.GetSoftMask() != null)
            {
                Renderer.SetSoftMask(state.GetSoftMask());
            }
            if (state.GetStrokeAdjustment().HasValue)
            {
                Renderer.SetStrokeAdjustment(state.GetStrokeAdjustment().Value);
            }
            if (state.GetStrokeAlpha().HasValue)
            {
                Renderer.SetStrokeAlpha(state.GetStrokeAlpha().Value);
            }
            // When the fill value is absent, the stroke value is also written through
            // SetFillOverprint. When the fill value is present, that earlier setting is kept.
            if (state.GetStrokeOverprint().HasValue)
            {
                if (state.GetFillOverprint().HasValue)
                {
                    Renderer.SetStrokeOverprint(state.GetStrokeOverprint().Value);
                }
                else
                {
                    Renderer.SetStrokeOverprint(state.GetStrokeOverprint().Value);
                    Renderer.SetFillOverprint(state.GetStrokeOverprint().Value);
                }
            }
            if (state.GetTextKnockout().HasValue)
            {
                Renderer.SetTextKnockout(state.GetTextKnockout().Value);
            }
            if (state.TransferFunction != null)
            {
                Renderer.SetTransferFunction(state.TransferFunction);
            }
            if (state.GetUndercolorRemoval() != null)
            {
                Renderer.SetUndercolorRemoval(state.GetUndercolorRemoval());
            }
        }
        /// <summary>
        /// Closes the current figure without painting or consuming the path.
        /// </summary>
        public virtual void NextLine()
        {
            Path.CloseFigure();
        }
        public virtual void SetFlatness(NumericNode value)
        {
            Renderer.SetFlatness(value.GetDoubleValue());
        }
        /// <summary>
        /// The integer is cast straight to LineJoinStyle with no range check, so its meaning
        /// follows that enum's numbering; ShowTextValues does the same for LineCapStyle.
        /// </summary>
        public virtual void ShowTextItems(PdfInteger value)
        {
            Renderer.SetLineJoin((LineJoinStyle)value.GetIntValue());
        }
        public virtual void ShowTextValues(PdfInteger value)
        {
            Renderer.SetLineCap((LineCapStyle)value.GetIntValue());
        }
        /// <summary>
        /// Four operands in C, M, Y, K order become the stroke color; DrawBezierY sets the same
        /// color as the fill.
        /// </summary>
        public virtual void DrawBezierV(NumericNode cyan, NumericNode magenta, NumericNode yellow, NumericNode black)
        {
            Renderer.SetStrokeColor(new CmykColor(cyan.GetDoubleValue(), magenta.GetDoubleValue(), yellow.GetDoubleValue(), black.GetDoubleValue()));
        }
        public virtual void DrawBezierY(NumericNode cyan, NumericNode magenta, NumericNode yellow, NumericNode black)
        {
            Renderer.SetFillColor(new CmykColor(cyan.GetDoubleValue(), magenta.GetDoubleValue(), yellow.GetDoubleValue(), black.GetDoubleValue()));
        }
        public virtual void LineTo(NumericNode x, NumericNode y)
        {
            Path.LineTo(x.GetDoubleValue(), y.GetDoubleValue());
        }
        public virtual void MoveTo(NumericNode x, NumericNode y)
        {
            Path.MoveTo(x.GetDoubleValue(), y.GetDoubleValue());
        }
        /// <summary>
        /// The operand goes to the stack's miter limit.
        /// </summary>
        public virtual void SetCharacterSpacing(NumericNode value)
        {
            Renderer.SetMiterLimit(value.GetDoubleValue());
        }
        /// <summary>
        /// Paints with NoPaint, which still empties Path into a shape and applies any pending clip.
        /// A clip-then-no-paint sequence takes effect this way.
        /// </summary>
        public virtual void BeginMarkedContentSequence()
        {
            PaintPath(DataSource.NoPaint);
        }
        /// <summary>
        /// Pushes a copy of the current state; ClosePathOnly pops it. SetLineJoin relies on this
        /// pair around outline painting.
        /// </summary>
        public virtual void EndMarkedContentSequence()
        {
            Renderer.SaveState();
        }
        public virtual void ClosePathOnly()
        {
            Renderer.RestoreState();
        }
        /// <summary>
        /// Adds a rectangle from corner (x, y) with the given width and height.
        /// </summary>
        public virtual void SetCmykFillColor(NumericNode x, NumericNode y, NumericNode width, NumericNode height)
        {
            Path.AddRectangle(x.GetDoubleValue(), y.GetDoubleValue(), width.GetDoubleValue(), height.GetDoubleValue());
        }
        /// <summary>
        /// Three operands become a DeviceRgbColor for the stroke; SetGrayFillColor builds the same
        /// kind of color for the fill.
        /// </summary>
        public virtual void SetRgbFillColor(NumericNode red, NumericNode green, NumericNode blue)
        {
            Renderer.SetStrokeColor(new DeviceRgbColor(red.GetDoubleValue(), green.GetDoubleValue(), blue.GetDoubleValue()));
        }
        public virtual void SetGrayFillColor(NumericNode red, NumericNode green, NumericNode blue)
        {
            Renderer.SetFillColor(new DeviceRgbColor(red.GetDoubleValue(), green.GetDoubleValue(), blue.GetDoubleValue()));
        }
        /// <summary>
        /// Casts the incoming intent straight to RenderingIntentKind, so the two enums must share
        /// numbering.
        /// </summary>
        public virtual void ApplyRenderingIntent(RenderingIntent intent)
        {
            Renderer.SetRenderingIntent((RenderingIntentKind)intent);
        }
        /// <summary>
        /// Closes then strokes; ShowTextWithSpacing strokes without closing.
        /// </summary>
        public virtual void ShowNextLineText()
        {
            Path.CloseFigure();
            PaintPath(DataSource.Stroke);
        }
        public virtual void ShowTextWithSpacing()
        {
            PaintPath(DataSource.Stroke);
        }
        /// <summary>
        /// Builds a new color in the same space as the current stroke color from the operands. The
        /// component count is passed as given, and the color space decides what it accepts.
        /// </summary>
        public virtual void ShowGlyphs(NumericNode[] components)
        {
            double[] values = new double[components.Length];
            for (int index = 0; index < components.Length; index++)
            {
                values[index] = components[index].GetDoubleValue();
            }
            Renderer.SetStrokeColor(Renderer.CurrentState().GetStrokeColor().ColorSpace.CreateFromComponents(values));
        }
        /// <summary>
        /// Non-virtual alias, so overriding ShowGlyphs changes both entry points.
        /// </summary>
        public void DrawGlyphPositions(NumericNode[] components)
        {
            ShowGlyphs(components);
        }
        /// <summary>
        /// Pattern colors require a space whose IsPatternConversion is true, and a named pattern that
        /// exists. Either failure throws before the color changes.
        /// </summary>
        public virtual void DrawGlyphPositionsWithFont(NumericNode[] components, PdfName name)
        {
            if (!Renderer.CurrentState().GetStrokeColor().ColorSpace.IsPatternConversion())
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413893804));
            }
            // Operands become doubles only after the pattern-space check has passed.
            double[] values = new double[components.Length];
            PatternResource pattern;
            for (int index = 0; index < components.Length; index++)
            {
                values[index] = components[index].GetDoubleValue();
            }
            pattern = Resources.GetPattern(name.Symbol);
            if (pattern == null)
            {
                throw new Exception(string.Concat(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381287192), name.Name, ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625525721)));
            }
            // The pattern space's CreateWithParameters combines the components with the looked-up
            // pattern, and the result replaces the stroke color.
            Renderer.SetStrokeColor(Renderer.CurrentState().GetStrokeColor().ColorSpace.AsPatternConversion().CreateWithParameters(values, pattern));
        }
        /// <summary>
        /// Fill-color counterpart of ShowGlyphs: new components in the current fill color's space.
        /// </summary>
        public virtual void SetTextRise(NumericNode[] components)
        {
            double[] values = new double[components.Length];
            for (int index = 0; index < components.Length; index++)
            {
                values[index] = components[index].GetDoubleValue();
            }
            Renderer.SetFillColor(Renderer.CurrentState().GetFillColor().ColorSpace.CreateFromComponents(values));
        }
        /// <summary>
        /// Non-virtual alias that goes through the overridable SetTextRise.
        /// </summary>
        public void SetWordSpacingArray(NumericNode[] components)
        {
            SetTextRise(components);
        }
        /// <summary>
        /// Fill-color counterpart of DrawGlyphPositionsWithFont, with the same two checks: a
        /// pattern-capable fill space and an existing named pattern.
        /// </summary>
        public virtual void SetWordSpacingArrayWithFont(NumericNode[] components, PdfName name)
        {
            if (!Renderer.CurrentState().GetFillColor().ColorSpace.IsPatternConversion())
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369664067));
            }
            double[] values = new double[components.Length];
            PatternResource pattern;
            for (int index = 0; index < components.Length; index++)
            {
                values[index] = components[index].GetDoubleValue();
            }
            pattern = Resources.GetPattern(name.Symbol);
            if (pattern == null)
            {
                throw new Exception(string.Concat(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989846275), name.Name, ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556062197)));
            }
            Renderer.SetFillColor(Renderer.CurrentState().GetFillColor().ColorSpace.AsPatternConversion().CreateWithParameters(values, pattern));
        }
        /// <summary>
        /// Looks up a shading by name and wraps it with the current CTM, clipping path and base
        /// layout for PaintType3Glyph. An unknown name throws with the name in the message.
        /// </summary>
        public void SetTextRenderMode(PdfName name)
        {
            ShadingResource shading = Resources.GetShading(name.Symbol);
            if (shading == null)
            {
                throw new Exception(string.Concat(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987929822), name.Name, ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819459475)));
            }
            ShadedShape shape = new ShadedShape(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateBaseLayout(), shading);
            PaintType3Glyph(shape);
        }
        /// <summary>
        /// Requires an open text section, then moves to the next line by the current leading.
        /// </summary>
        public virtual void EndInlineImage()
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469579391));
            }
            AdvanceLine();
        }
        /// <summary>
        /// Moves down by the value from GetTextLeading, translating by (0, -value) relative to
        /// CurrentMatrix and not relative to the anchor moved by shown text.
        /// </summary>
        private void AdvanceLine()
        {
            TranslateText(0, -Renderer.CurrentState().GetTextLeading());
        }
        /// <summary>
        /// The operand goes to the stack's character spacing.
        /// </summary>
        public virtual void SetHorizontalScale(NumericNode value)
        {
            Renderer.SetCharacterSpacing(value.GetDoubleValue());
        }
        /// <summary>
        /// Requires an open text section, then moves the line start by (x, y) through
        /// TranslateText, leaving the leading unchanged.
        /// </summary>
        public virtual void SetTextLeading(NumericNode x, NumericNode y)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230827810));
            }
            TranslateText(x.GetDoubleValue(), y.GetDoubleValue());
        }
        /// <summary>
        /// Multiplies the translation onto CurrentMatrix and writes the product to both the line
        /// matrix and the state's text matrix. Any advance from shown text since the last line move
        /// is dropped.
        /// </summary>
        private void TranslateText(double x, double y)
        {
            Matrix translated = new Matrix(1.0, 0, 0, 1.0, x, y) * CurrentMatrix;
            CurrentMatrix = translated;
            Renderer.SetTextMatrix(translated);
        }
        /// <summary>
        /// The negated y offset is stored through SetTextLeading before the translation.
        /// Example: an offset of (0, -14) stores 14.
        /// </summary>
        public virtual void SetTextOffset(NumericNode x, NumericNode y)
        {
            // The same open-text-section guard as SetTextLeading, checked before the leading is
            // changed.
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097130296));
            }
            Renderer.SetTextLeading(-y.GetDoubleValue());
            TranslateText(x.GetDoubleValue(), y.GetDoubleValue());
        }
        /// <summary>
        /// A name missing from Resources throws before the font changes. Otherwise the font and the
        /// operand size are set together.
        /// </summary>
        public virtual void SetTextFontSize(PdfName name, NumericNode size)
        {
            FontBase font = Resources.GetFont(name.Symbol);
            if (font == null)
            {
                throw new Exception(string.Concat(ResourceKeyProvider.StringLookup.GetMessage(471406048 + -275397487 ^ 195977741), name.Symbol.Name, ResourceKeyProvider.StringLookup.GetMessage(-706963785 - 10735150 ^ -717717827)));
            }
            Renderer.SetFont(font, size.GetDoubleValue());
        }
        /// <summary>
        /// Requires an open text section and shows the bytes with no extra adjustment.
        /// </summary>
        public virtual void DrawInlineImage(BlobNode data)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252928045));
            }
            ShowBytes(data.GetData());
        }
        private void ShowBytes(byte[] bytes)
        {
            ShowBytesAdjusted(bytes, 0);
        }
        /// <summary>
        /// Shows one string and moves the text matrix past it. Without a font it throws. Empty
        /// bytes with a zero adjustment do nothing. Empty bytes with a nonzero adjustment only
        /// shift the text matrix by the width measured from no glyphs and that adjustment.
        /// </summary>
        private void ShowBytesAdjusted(byte[] bytes, double adjustment)
        {
            if (Renderer.CurrentState().Font == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68348233));
            }
            // The state is captured once, so spacing, size and scaling for the measurements below
            // come from the state as the call begins.
            GraphicsStateParameters state = Renderer.CurrentState();
            FontBase font = state.Font;
            if (bytes.Length == 0)
            {
                if (adjustment == 0)
                {
                    return;
                }
                double advance = TextMetrics.MeasureLineWidth(font, Array.Empty<ByteNumber>(), adjustment, state.GetCharacterSpacing(), state.GetWordSpacing(), state.GetFontSize(), state.GetHorizontalScaling());
                Matrix offset = new Matrix(1.0, 0, 0, 1.0, advance, 0);
                Renderer.SetTextMatrix(offset * Renderer.CurrentState().GetTextMatrix());
                return;
            }
            // Text rendering modes of 4 and above keep a copy of each text element. ClipNonZero later
            // turns the collected elements into a single non-zero clip.
            bool clipsText = Renderer.CurrentState().GetTextRenderingMode() >= 4;
            // The font converts the bytes into glyph values, and those glyphs drive both the
            // element and the width measurement.
            font.TryBytesToGlyphs(bytes, out ByteNumber[] glyphs);
            TextRunSet run = new TextRunSet(glyphs);
            // The element gets matrices built from the current CTM and text matrix before the
            // advance below, so it is placed at the start of the run.
            FormattedText text = new FormattedText((ConstraintHost)Structure, new Matrix(Renderer.CurrentState().GetCtm()), Renderer.CurrentState().GetClippingPath(), run, new Matrix(Renderer.CurrentState().GetTextMatrix()), Renderer.CurrentState().CreateStyle());
            if (clipsText)
            {
                textClipElements.Add(text);
            }
            // Clipping modes still pass the element to PaintImage; collecting it for the clip
            // comes in addition to painting.
            PaintImage(text);
            // The advance uses the glyphs, the adjustment, character and word spacing, font size
            // and horizontal scaling. It is multiplied onto the state's text matrix only, not onto
            // CurrentMatrix.
            double width = TextMetrics.MeasureLineWidth(font, glyphs, adjustment, state.GetCharacterSpacing(), state.GetWordSpacing(), state.GetFontSize(), state.GetHorizontalScaling());
            Matrix move = new Matrix(1.0, 0, 0, 1.0, width, 0);
            Renderer.SetTextMatrix(move * Renderer.CurrentState().GetTextMatrix());
        }
        /// <summary>
        /// Turns the collected geometry into a PathShape whose state carries the given data source,
        /// applies a pending clip, and passes the shape to ShowTextRun only when HasFont is true.
        /// </summary>
        private void PaintPath(DataSource operation)
        {
            BoundsCalculator geometry = Path.ExtractGeometry();
            bool hasClip = pendingClip != ClipMode.None;
            // The shape takes the clipping path before AddClip below, so a pending clip limits
            // later drawing and not this shape.
            PathShape shape = new PathShape(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateWithData(operation), geometry);
            if (hasClip)
            {
                NodeEntry clip = new NodeEntry((ShapeBase)shape, pendingClip == ClipMode.EvenOdd ? NodeTag.EvenOdd : NodeTag.NonZero);
                Renderer.AddClip(clip);
                pendingClip = ClipMode.None;
            }
            if (shape.HasFont())
            {
                ShowTextRun(shape);
            }
        }
        /// <summary>
        /// Requires an open text section. Consecutive byte strings are joined, consecutive numbers
        /// are summed, and items of other types are skipped, so the segment list always alternates
        /// between the two kinds.
        /// </summary>
        public virtual void BeginForm(SequenceNode items)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68348411));
            }
            List<object> segments = new List<object>();
            foreach (Tree.Core.TreeNode item in items)
            {
                if (item is BlobNode)
                {
                    if (segments.Count == 0 || segments[segments.Count - 1] is double)
                    {
                        segments.Add(new List<byte>(item.AsSlot().GetData()));
                    }
                    else
                    {
                        ((List<byte>)segments[segments.Count - 1]).AddRange(item.AsSlot().GetData());
                    }
                }
                else if (item is NumericNode)
                {
                    if (segments.Count == 0 || segments[segments.Count - 1] is List<byte>)
                    {
                        segments.Add(item.AsNumeric().GetDoubleValue());
                    }
                    else
                    {
                        segments[segments.Count - 1] = (double)segments[segments.Count - 1] + item.AsNumeric().GetDoubleValue();
                    }
                }
            }
            // A lone number shifts the text position. A byte run takes the following number as its
            // adjustment and uses both. Example: [(AB) -120 (C) 5 3] becomes AB, -120, C, 8,
            // giving ShowBytesAdjusted(AB, -120) and then (C, 8). [-50 (X)] shifts by -50 and then
            // shows X with 0.
            int position = 0;
            while (position < segments.Count)
            {
                if (segments[position] is double)
                {
                    ShowBytesAdjusted(Array.Empty<byte>(), (double)segments[position]);
                    position++;
                }
                else
                {
                    double? adjustment = null;
                    if (position != segments.Count - 1)
                    {
                        // Because the segments alternate, the item after a byte run is always a
                        // double, so this cast holds.
                        adjustment = (double)segments[position + 1];
                    }
                    ShowBytesAdjusted(((List<byte>)segments[position]).ToArray(), adjustment.HasValue ? adjustment.Value : 0);
                    position += adjustment.HasValue ? 2 : 1;
                }
            }
        }
        /// <summary>
        /// The operand goes to the state's text leading, which AdvanceLine later reads.
        /// </summary>
        public virtual void SetLineWidth(NumericNode value)
        {
            Renderer.SetTextLeading(value.GetDoubleValue());
        }
        /// <summary>
        /// Requires an open text section. The given matrix replaces both CurrentMatrix and the text
        /// matrix outright and is not combined with them.
        /// </summary>
        public virtual void ApplyTransform(NumericNode m11, NumericNode m12, NumericNode m21, NumericNode m22, NumericNode dx, NumericNode dy)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233115348));
            }
            Matrix matrix = new Matrix(m11.GetDoubleValue(), m12.GetDoubleValue(), m21.GetDoubleValue(), m22.GetDoubleValue(), dx.GetDoubleValue(), dy.GetDoubleValue());
            CurrentMatrix = matrix;
            Renderer.SetTextMatrix(matrix);
        }
        /// <summary>
        /// Only modes 0 to 7 are accepted. Anything else throws with the value added to the
        /// message. Modes 4 and up make ShowBytesAdjusted collect text for ClipNonZero.
        /// </summary>
        public virtual void ShowTextLines(PdfInteger mode)
        {
            if (mode.GetIntValue() >= 0 && mode.GetIntValue() <= 7)
            {
                Renderer.SetTextRenderingMode(mode.GetIntValue());
                return;
            }
            string message = ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625522957);
            int value = mode.GetIntValue();
            throw new Exception(string.Concat(message, value.ToString()));
        }
        /// <summary>
        /// The operand goes to text rise; SetFillGray sets word spacing and SetLineCapStyle sets
        /// horizontal scaling.
        /// </summary>
        public virtual void SetStrokeGray(NumericNode value)
        {
            Renderer.SetTextRise(value.GetDoubleValue());
        }
        public virtual void SetFillGray(NumericNode value)
        {
            Renderer.SetWordSpacing(value.GetDoubleValue());
        }
        public virtual void SetLineCapStyle(NumericNode value)
        {
            Renderer.SetHorizontalScaling(value.GetDoubleValue());
        }
        /// <summary>
        /// Adds a curve with two point pairs; AppendRectangle makes the same call and differs only
        /// in passing false as the last argument.
        /// </summary>
        public virtual void SetCmykStrokeColor(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2)
        {
            Path.AddQuadraticCurve(x1.GetDoubleValue(), y1.GetDoubleValue(), x2.GetDoubleValue(), y2.GetDoubleValue(), true);
        }
        /// <summary>
        /// The operand goes to the state's line width.
        /// </summary>
        public virtual void SetMarkedContentTag(NumericNode value)
        {
            Renderer.SetLineWidth(value.GetDoubleValue());
        }
        /// <summary>
        /// Only marks a non-zero clip; nothing changes until the next PaintPath.
        /// </summary>
        public virtual void EndInlineImageData()
        {
            pendingClip = ClipMode.NonZero;
        }
        /// <summary>
        /// Marks an even-odd clip that replaces any non-zero mark not yet used.
        /// </summary>
        public virtual void BeginCompatibilitySection()
        {
            pendingClip = ClipMode.EvenOdd;
        }
        public virtual void AppendRectangle(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2)
        {
            Path.AddQuadraticCurve(x1.GetDoubleValue(), y1.GetDoubleValue(), x2.GetDoubleValue(), y2.GetDoubleValue(), false);
        }
        /// <summary>
        /// Requires an open text section, moves to the next line by the leading, then shows the
        /// bytes.
        /// </summary>
        public virtual void DrawXObject(BlobNode data)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531731152));
            }
            AdvanceLine();
            ShowBytes(data.GetData());
        }
        /// <summary>
        /// Word spacing and character spacing are set before the line move and the show, so this
        /// string's width is measured with the new values.
        /// </summary>
        public void DrawXObjectWithBounds(NumericNode wordSpacing, NumericNode leading, BlobNode data)
        {
            if (!IsStarted)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2049894217 - 1188222874) ^ 861714321));
            }
            Renderer.SetWordSpacing(wordSpacing.GetDoubleValue());
            Renderer.SetCharacterSpacing(leading.GetDoubleValue());
            AdvanceLine();
            ShowBytes(data.GetData());
        }
        /// <summary>
        /// Opens an inline image. Calling it again before DrawImage throws.
        /// </summary>
        public virtual void StrokePath()
        {
            if (inInlineImage)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907423061));
            }
            inInlineImage = true;
        }
        /// <summary>
        /// Only valid after StrokePath. A second call replaces the stored parameters.
        /// </summary>
        public virtual void SetExtGState(ObjectTree.TreeNode parameters)
        {
            if (!inInlineImage)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959715726));
            }
            inlineImageParameters = parameters;
        }
        /// <summary>
        /// Requires StrokePath and then SetExtGState. Each entry is accepted under its full or
        /// abbreviated key, and if both forms appear, the key read last wins.
        /// </summary>
        public virtual void DrawImage(BlobNode data)
        {
            if (!inInlineImage)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-468464247 + -1631632026 ^ -2100057287));
            }
            if (inlineImageParameters == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311325634));
            }
            PdfInteger bitsPerComponent = null;
            PdfInteger width = null;
            PdfInteger height = null;
            Tree.Core.TreeNode colorSpace = null;
            SequenceNode decode = null;
            Tree.Core.TreeNode filter = null;
            Tree.Core.TreeNode decodeParms = null;
            PdfName intent = null;
            BooleanNode imageMask = null;
            BooleanNode interpolate = null;
            foreach (CacheKey key in inlineImageParameters.GetKeys())
            {
                if (key == CacheKey.BitsPerComponent || key == CacheKey.BPC)
                {
                    bitsPerComponent = inlineImageParameters.GetInteger(key);
                }
                else if (key == CacheKey.Height || key == CacheKey.H)
                {
                    height = inlineImageParameters.GetInteger(key);
                }
                else if (key == CacheKey.Width || key == CacheKey.W)
                {
                    width = inlineImageParameters.GetInteger(key);
                }
                else if (key == CacheKey.ColorSpace || key == CacheKey.CS)
                {
                    colorSpace = inlineImageParameters.GetChild(key);
                }
                else if (key == CacheKey.Decode || key == CacheKey.D)
                {
                    decode = inlineImageParameters.GetArray(key);
                }
                else if (key == CacheKey.Filter || key == CacheKey.F)
                {
                    filter = inlineImageParameters.GetChild(key);
                }
                else if (key == CacheKey.DecodeParms || key == CacheKey.DP)
                {
                    decodeParms = inlineImageParameters.GetChild(key);
                }
                else if (key == CacheKey.Intent)
                {
                    intent = inlineImageParameters.GetName(key);
                }
                else if (key == CacheKey.ImageMask || key == CacheKey.IM)
                {
                    imageMask = inlineImageParameters.GetBoolean(key);
                }
                else if (key == CacheKey.Interpolate || key == CacheKey.I)
                {
                    interpolate = inlineImageParameters.GetBoolean(key);
                }
            }
            // The parameters and the inline-image flag are reset before any lookup that can throw,
            // so a failed image still leaves the processor ready for the next StrokePath.
            inlineImageParameters.ClearChildren();
            inInlineImage = false;
            inlineImageParameters = null;
            // Abbreviated color space names RGB, CMYK and G become their device names. Other
            // values, and values for which IsIndexed is false, pass through unchanged.
            if (colorSpace != null && colorSpace.IsIndexed())
            {
                if (colorSpace.AsIndexed().Symbol == CacheKey.RGB)
                {
                    colorSpace = new PdfName(CacheKey.DeviceRGB);
                }
                else if (colorSpace.AsIndexed().Symbol == CacheKey.CMYK)
                {
                    colorSpace = new PdfName(CacheKey.DeviceCMYK);
                }
                else if (colorSpace.AsIndexed().Symbol == CacheKey.G)
                {
                    colorSpace = new PdfName(CacheKey.DeviceGray);
                }
            }
            // Abbreviated filter names AHx, A85, LZW, Fl, RL, CCF and DCT become their full decode
            // names. Values for which IsIndexed is false are kept as given.
            if (filter != null && filter.IsIndexed())
            {
                if (filter.AsIndexed().Symbol == CacheKey.AHx)
                {
                    filter = new PdfName(CacheKey.ASCIIHexDecode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.A85)
                {
                    filter = new PdfName(CacheKey.ASCII85Decode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.LZW)
                {
                    filter = new PdfName(CacheKey.LZWDecode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.Fl)
                {
                    filter = new PdfName(CacheKey.FlateDecode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.RL)
                {
                    filter = new PdfName(CacheKey.RunLengthDecode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.CCF)
                {
                    filter = new PdfName(CacheKey.CCITTFaxDecode);
                }
                else if (filter.AsIndexed().Symbol == CacheKey.DCT)
                {
                    filter = new PdfName(CacheKey.DCTDecode);
                }
            }
            // A named space other than the three device spaces must exist in Resources and is
            // replaced by the dictionary of its source. Example: /RGB was already expanded above
            // and skips this branch, while a resource name is resolved here.
            if (colorSpace != null && colorSpace.IsIndexed() && colorSpace.AsIndexed().Symbol != CacheKey.DeviceGray && colorSpace.AsIndexed().Symbol != CacheKey.DeviceRGB && colorSpace.AsIndexed().Symbol != CacheKey.DeviceCMYK)
            {
                ColorSpaceBase resolved = Resources.GetColorSpace(colorSpace.AsIndexed().Symbol);
                if (resolved == null)
                {
                    string prefix = ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531733736);
                    CacheKey symbol = colorSpace.AsIndexed().Symbol;
                    string symbolText;
                    if (symbol is null)
                    {
                        symbolText = null;
                    }
                    else
                    {
                        symbolText = symbol.ToString();
                    }
                    throw new Exception(string.Concat(prefix, symbolText, ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944311188)));
                }
                colorSpace = resolved.GetSource().GetDictionary();
            }
            // Builds a fresh dictionary using only full-length keys for the entries that were
            // present, then adds Length from the data size and Subtype Image.
            ObjectTree.TreeNode dictionary = new ObjectTree.TreeNode();
            if ((NumericNode)bitsPerComponent != null)
            {
                dictionary.AddChild(CacheKey.BitsPerComponent, bitsPerComponent);
            }
            if ((NumericNode)width != null)
            {
                dictionary.AddChild(CacheKey.Width, width);
            }
            if ((NumericNode)height != null)
            {
                dictionary.AddChild(CacheKey.Height, height);
            }
            if (colorSpace != null)
            {
                dictionary.AddChild(CacheKey.ColorSpace, colorSpace);
            }
            if (decode != null)
            {
                dictionary.AddChild(CacheKey.Decode, decode);
            }
            if (decodeParms != null)
            {
                dictionary.AddChild(CacheKey.DecodeParms, decodeParms);
            }
            if (intent != null)
            {
                dictionary.AddChild(CacheKey.Intent, intent);
            }
            if (imageMask != null)
            {
                dictionary.AddChild(CacheKey.ImageMask, imageMask);
            }
            if (interpolate != null)
            {
                dictionary.AddChild(CacheKey.Interpolate, interpolate);
            }
            if (filter != null)
            {
                dictionary.AddChild(CacheKey.Filter, filter);
            }
            dictionary.AddChild(CacheKey.Length, new PdfInteger(data.GetData().Length));
            dictionary.AddChild(CacheKey.Subtype, new PdfName(CacheKey.Image));
            // The image bytes go into a chunked buffer of exactly the data length, which backs the
            // encoded stream.
            ChunkedByteArray buffer = new ChunkedByteArray(data.GetData().Length);
            ChunkedByteArray.CopyFrom(data.GetData(), 0, buffer, 0L, data.GetData().Length);
            PdfEncodedStream stream = new PdfEncodedStream(dictionary, buffer, null);
            // The stream is turned into an image XObject, wrapped, and sent to PaintPattern with
            // the current CTM, clip and base layout, the same sink that SetLineJoin uses for array
            // XObjects.
            PdfWrappers.ObjectWrapper wrapper = PdfWrappers.ObjectWrapper.Wrap(XObject.CreateFromPOS(stream).AsImageXObject());
            PaintPattern(new StructureElementWrapper(Structure, Renderer.CurrentState().GetCtm(), Renderer.CurrentState().GetClippingPath(), Renderer.CurrentState().CreateBaseLayout(), wrapper));
        }
    }
}
