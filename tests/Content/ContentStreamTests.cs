using System.IO;
using System.Linq;
using System.Text;
using App.Document;
using App.Rendering.Tree;
using ContentInterpretation;
using Elements2;
using PdfContentParsing;
using Serialization;
using Tree.Numerics;
using Xunit;

namespace Tests.Content;

public class ContentStreamTests
{
    // The operator names are hidden strings of the program: a content stream reads back only the
    // names that the interpreter's table holds, so the streams here are written with those
    // names, fetched through the same accessor and key as the table.
    static string Op(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    static readonly string SaveState = Op(-144739191 << 6 ^ -673421394);
    static readonly string RestoreState = Op(693332092 ^ 693264676);
    static readonly string Concat = Op(-1699491323 ^ -358834610 ^ 1882067093);
    static readonly string Rectangle = Op(1064995256 ^ 1065079944);
    static readonly string Fill = Op(1675660870 >> 3 ^ 209534972);

    static App.Items.ItemList Parse(string content) =>
        ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(content)));

    // Operands gather until the operator that follows them, and each operation keeps its own.
    [Fact]
    public void OperandsGoToTheOperatorThatFollowsThem()
    {
        var operations = Parse($"{SaveState} 1 0 0 1 10 20.5 {Concat} {RestoreState}").ToList();

        Assert.Equal(new[] { SaveState, Concat, RestoreState }, operations.Select(o => o.GetOperator()));
        Assert.Empty(operations[0].GetOperands());
        Assert.Equal(new[] { 1d, 0d, 0d, 1d, 10d, 20.5d },
            operations[1].GetOperands().Select(o => ((NumericNode)o).GetDoubleValue()));
    }

    // A keyword that is no operator rejects the stream, and so do operands left without one.
    [Fact]
    public void UnknownOperatorsAndDanglingOperandsAreRejected()
    {
        Assert.ThrowsAny<System.Exception>(() => Parse("1 2 nosuchop"));
        Assert.ThrowsAny<System.Exception>(() => Parse($"{SaveState} 1 2"));
    }

    // Painting after cm takes the matrix in force; Q brings back the one saved by q.
    [Fact]
    public void PathsArePaintedWithTheMatrixThatQAndQLeaveInForce()
    {
        var builder = new ContentTreeBuilder(new ResourceCache(), null);
        OperatorInterpreter.GetInstance().Process(Parse(
            $"{SaveState} 2 0 0 2 10 20 {Concat} 0 0 5 5 {Rectangle} {Fill} {RestoreState} " +
            $"0 0 5 5 {Rectangle} {Fill}"), builder);

        var shapes = builder.Document().GetOwnerTree().Cast<ShapeBase>().ToList();
        Assert.Equal(2, shapes.Count);
        Assert.Equal(new[] { 2d, 10d, 20d }, new[] { shapes[0].GetMatrixState().M11, shapes[0].GetMatrixState().OffsetX, shapes[0].GetMatrixState().OffsetY });
        Assert.True(shapes[1].GetMatrixState().IsEqualTo(Geometry.Matrices.Matrix.CreateIdentity()));
    }

    // What the writer puts out for a page's operations parses back into the same operations.
    [Fact]
    public void WrittenContentReadsBackAsTheSameOperations()
    {
        var source = Parse($"{SaveState} 1 0 0 1 10 20 {Concat} 0 0 5 5 {Rectangle} {Fill} {RestoreState}");
        var bytes = new MemoryStream();
        OperatorInterpreter.GetInstance().Process(source, new ContentStreamWriter(bytes));

        var read = ContentStreamParser.ReadOperations(new MemoryStream(bytes.ToArray())).ToList();
        Assert.Equal(source.Select(o => o.GetOperator()), read.Select(o => o.GetOperator()));
        Assert.Equal(new[] { 1d, 0d, 0d, 1d, 10d, 20d },
            read[1].GetOperands().Select(o => ((NumericNode)o).GetDoubleValue()));
    }

    // A page's content tree written back paints each path with the operator it was read with,
    // so nonzero and even-odd fills (f, f*, B, B*) keep their rule.
    [Fact]
    public void PathsWrittenBackKeepTheirPaintOperator()
    {
        foreach (var paint in new[] { Fill, Op(962029236 >> 1 ^ 480964162), Op(2057200209 ^ 2057250643), Op(unchecked(-985358134 + 179921555) ^ -805347337) })
        {
            var builder = new ContentTreeBuilder(new ResourceCache(), null);
            OperatorInterpreter.GetInstance().Process(Parse($"0 0 5 5 {Rectangle} {paint}"), builder);

            var written = new PdfRenderer.ContentStreamRenderer().RenderPage(builder.Document(), Pdf.FormXObjects2.FormXObject.Create());
            Assert.Equal(new[] { Rectangle, paint }, written.Select(o => o.GetOperator()));
        }
    }

    // A PostScript XObject in a page's content tree is written back with Do, under the name
    // the renderer registers it by. (The tree is built directly: the Do handler does not
    // take PostScript XObjects yet.)
    [Fact]
    public void PostScriptXObjectInTheTreeIsWrittenBackWithDo()
    {
        var xObject = Pdf.Dictionaries.DictionaryWrapper.Wrap(Pdf.XObjects.PostScriptXObject.CreateFromPOS(
            new PdfEncodedStreams.PdfEncodedStream(new ObjectTree.TreeNode(), new Crypto.Core.ChunkedByteArray(0L))));
        var builder = new ContentTreeBuilder(new ResourceCache(), null);
        var state = new App.Rendering.State.GraphicsStateParameters();
        builder.PaintShading(new Pdf.Annotations2.Annotation(builder.Document(), state.GetCtm(), state.GetClippingPath(), state.CreateBaseLayout(), xObject));

        var written = Assert.Single(new PdfRenderer.ContentStreamRenderer().RenderPage(builder.Document(), Pdf.FormXObjects2.FormXObject.Create()));
        Assert.Equal(Op(-1743864113 ^ -1743789535), written.GetOperator());
    }

    // The fill colour set by g, rg or k travels with the painted path and converts to RGB the
    // way the contrast check reads it.
    [Fact]
    public void FillColoursSetByGrayRgbAndCmykOperatorsConvertToRgb()
    {
        var builder = new ContentTreeBuilder(new ResourceCache(), null);
        OperatorInterpreter.GetInstance().Process(Parse(
            $"0.5 {Op(118547707 ^ 118595907)} 0 0 5 5 {Rectangle} {Fill} " +
            $"1 0 0 {Op(unchecked(-(478528086)) ^ -478453614)} 0 0 5 5 {Rectangle} {Fill} " +
            $"0 0 0 1 {Op(165318450 ^ 165399266)} 0 0 5 5 {Rectangle} {Fill}"), builder);

        var fills = builder.Document().GetOwnerTree().Cast<ShapeBase>()
            .Select(s => s.GetAnnotationState().GetNonStrokingColor().PDF.ToRgb()).ToList();
        Assert.Equal(new[] { 0.5, 0.5, 0.5 }, fills[0]);
        Assert.Equal(new[] { 1d, 0d, 0d }, fills[1]);
        Assert.Equal(new[] { 0d, 0d, 0d }, fills[2]);
    }

    // Text shown with Tj in a BT block comes out as a text item carrying the shown characters,
    // placed by Td.
    [Fact]
    public void TextShownInATextBlockIsExtracted()
    {
        var resources = new ResourceCache();
        resources.SetFont(App.Caching2.CacheKey.FromName("F1"),
            Pdf.Fonts.Encoded.Type1FontFactory.CreateFromBounds(App.Caching2.CacheKey.Helvetica, App.Caching2.CacheKey.WinAnsiEncoding));
        var builder = new ContentTreeBuilder(resources, null);
        OperatorInterpreter.GetInstance().Process(Parse(
            $"{Op(-944356776 ^ -944300394)} /F1 12 {Op(-288080864 ^ -288005708)} 10 20 {Op(819413927 ^ 819338795)} " +
            $"(Hi) {Op(-1859469589 << 5 ^ 626426108)} {Op(1245591812 << 3 ^ 1374721320)}"), builder);

        var text = Assert.IsType<FormattedTexts.FormattedText>(Assert.Single(builder.Document().GetOwnerTree()));
        Assert.Equal("Hi", text.UnicodeText);
        Assert.Equal(10d, text.GetBaseTransform().OffsetX);
        Assert.Equal(20d, text.GetBaseTransform().OffsetY);
    }
}
