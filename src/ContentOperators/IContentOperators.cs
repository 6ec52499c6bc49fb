/*
 * Declares one method per content-stream operation, each taking its operands as typed nodes:
 * NumericNode for numbers, PdfName for names, and SequenceNode, BlobNode, TreeNode or PdfInteger
 * for other operand kinds. The interface holds no state and enforces no ordering, so pairs such as
 * BeginText with EndText or SaveGraphicsState with RestoreGraphicsState are left to callers and
 * implementers.
 */
using PdfNames;
using ObjectTree;
using Tree.Numerics;
using NodeModel;
using Payloads;
using ColorRendering;
using PdfIntegers;
using PdfContentOperations;

namespace ContentOperators
{
	internal interface IContentOperators
	{
		/// <summary>
		/// In PDF, text-showing operators are only valid between begin-text and end-text, so
		/// EndText closes what this opens.
		/// </summary>
		void BeginText();

		void EndText();

		/// <summary>
		/// PDF keeps graphics states on a stack, so each save needs a later RestoreGraphicsState to
		/// pop it.
		/// </summary>
		void SaveGraphicsState();

		void RestoreGraphicsState();

		void SetFontResource(PdfName fontName, TreeNode font);

		void SetFontName(PdfName fontName, PdfName resourceName);

		void StrokePath();

		void SetLineCap(PdfName lineCap);

		void FillPath();

		void StrokeAndFillPath();

		/// <summary>
		/// Six operands in PDF matrix order a, b, c, d, e, f: two scale terms around two shear
		/// terms, then the x and y translation; ConcatenateMatrix and ApplyTransform take the same
		/// order.
		/// </summary>
		void SetTextMatrix(NumericNode scaleX, NumericNode shearY, NumericNode shearX, NumericNode scaleY, NumericNode offsetX, NumericNode offsetY);

		void ConcatenateMatrix(NumericNode scaleX, NumericNode shearY, NumericNode shearX, NumericNode scaleY, NumericNode offsetX, NumericNode offsetY);

		void SetFillColorSpace(PdfName colorSpace);

		void SetStrokeColorSpace(PdfName colorSpace);

		void ShowTextWithPositioning(SequenceNode text, NumericNode value);

		void MoveTextPosition(NumericNode x, NumericNode y);

		/// <summary>
		/// Takes both control points and the end point; DrawBezierV drops the first control point
		/// and DrawBezierY the second, as their parameters show.
		/// </summary>
		void AppendCubicCurve(NumericNode x1, NumericNode y1, NumericNode x2, NumericNode y2, NumericNode x3, NumericNode y3);

		void SetLineJoin(PdfName lineJoin);

		void SetGraphicsStateParams(PdfName name, TreeNode parameters);

		void SetGraphicsStateName(PdfName name, PdfName value);

		void DrawImage(BlobNode image);

		/// <summary>
		/// The two clipping methods differ only in fill rule: even-odd here, nonzero winding in
		/// ClipNonZero.
		/// </summary>
		void ClipEvenOdd();

		void ClipNonZero();

		void EndPath();

		void StrokeClosePath();

		void CloseAndStroke();

		void SetMiterLimit(NumericNode limit);

		void SetDashPattern(NumericNode pattern);

		void SetRenderingIntent(PdfName intent);

		void NextLine();

		void SetExtGState(TreeNode state);

		void SetFlatness(NumericNode flatness);

		void ShowTextItems(PdfInteger value);

		void ShowTextValues(PdfInteger value);

		void DrawBezierV(NumericNode x2, NumericNode y2, NumericNode x3, NumericNode y3);

		void DrawBezierY(NumericNode x1, NumericNode y1, NumericNode x3, NumericNode y3);

		void LineTo(NumericNode x, NumericNode y);

		void MoveTo(NumericNode x, NumericNode y);

		void SetCharacterSpacing(NumericNode spacing);

		void SetWordSpacing(PdfName spacing);

		void BeginMarkedContentSequence();

		void EndMarkedContentSequence();

		void ClosePathOnly();

		/// <summary>
		/// Colour setters take one operand per component: four for CMYK here, three for RGB.
		/// </summary>
		void SetCmykFillColor(NumericNode cyan, NumericNode magenta, NumericNode yellow, NumericNode black);

		void SetRgbFillColor(NumericNode red, NumericNode green, NumericNode blue);

		void SetGrayFillColor(NumericNode first, NumericNode second, NumericNode third);

		void ApplyRenderingIntent(RenderingIntent intent);

		void ShowNextLineText();

		void ShowTextWithSpacing();

		void ShowGlyphs(NumericNode[] values);

		void DrawGlyphPositions(NumericNode[] positions);

		void DrawGlyphPositionsWithFont(NumericNode[] positions, PdfName font);

		void SetTextRise(NumericNode[] values);

		void SetWordSpacingArray(NumericNode[] values);

		void SetWordSpacingArrayWithFont(NumericNode[] values, PdfName font);

		void SetTextRenderMode(PdfName mode);

		void EndInlineImage();

		void SetHorizontalScale(NumericNode scale);

		void SetTextLeading(NumericNode x, NumericNode y);

		void SetTextOffset(NumericNode x, NumericNode y);

		void SetTextFontSize(PdfName font, NumericNode size);

		void DrawInlineImage(BlobNode image);

		void BeginForm(SequenceNode form);

		void SetLineWidth(NumericNode width);

		void ApplyTransform(NumericNode scaleX, NumericNode shearY, NumericNode shearX, NumericNode scaleY, NumericNode offsetX, NumericNode offsetY);

		void ShowTextLines(PdfInteger value);

		void SetStrokeGray(NumericNode gray);

		void SetFillGray(NumericNode gray);

		void SetLineCapStyle(NumericNode style);

		void SetCmykStrokeColor(NumericNode cyan, NumericNode magenta, NumericNode yellow, NumericNode black);

		void SetMarkedContentTag(NumericNode tag);

		void EndInlineImageData();

		void BeginCompatibilitySection();

		/// <summary>
		/// Operands are one corner plus width and height, not two opposite corners.
		/// </summary>
		void AppendRectangle(NumericNode x, NumericNode y, NumericNode width, NumericNode height);

		void DrawXObject(BlobNode xObject);

		void DrawXObjectWithBounds(NumericNode width, NumericNode height, BlobNode xObject);

		void SetColorSpaceObject(ContentOperation operation);

		void EndCompatibilitySection();
	}
}
