using System.IO;
using System.Linq;
using System.Text;
using App.Document;
using App.Rendering.Tree;
using ContentInterpretation;
using PdfContentParsing;
using Xunit;

namespace Tests.Content;

public class ContentNodeUnionTests
{
    // Operator names are the interpreter's hidden strings, as in ContentStreamTests.
    static string Op(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // The given content stream read into a page's content tree, with Helvetica as /F1.
    internal static PdfTextLayout.ContentContainer Read(string content)
    {
        var resources = new ResourceCache();
        resources.SetFont(App.Caching2.CacheKey.FromName("F1"),
            Pdf.Fonts.Encoded.Type1FontFactory.CreateFromBounds(App.Caching2.CacheKey.Helvetica, App.Caching2.CacheKey.WinAnsiEncoding));
        var builder = new ContentTreeBuilder(resources, null);
        OperatorInterpreter.GetInstance().Process(
            ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(content))), builder);
        return builder.Document().GetOwnerTree();
    }

    // "BT /F1 12 Tf 10 20 Td (Hi) Tj ET": one shown text (an inline run).
    internal static readonly string Text = $"{Op(-944356776 ^ -944300394)} /F1 12 {Op(-288080864 ^ -288005708)} 10 20 {Op(819413927 ^ 819338795)} " +
        $"(Hi) {Op(-1859469589 << 5 ^ 626426108)} {Op(1245591812 << 3 ^ 1374721320)}";

    // A filled rectangle (a non-inline item) and the text on one page.
    static PdfTextLayout.ContentContainer Page() =>
        Read($"0 0 5 5 {Op(1064995256 ^ 1065079944)} {Op(1675660870 >> 3 ^ 209534972)} " + Text);

    // Items held by both collections stay in their union, the text with all its characters,
    // and drop out of their symmetric difference.
    [Fact]
    public void UnionKeepsAndSymmetricDifferenceDropsSharedItems()
    {
        var page = Page();
        var first = page.SelectAll(false);
        var second = page.SelectAll(false);
        Assert.Equal(2, first.Count);

        var union = first.Merge(second);
        Assert.Equal(2, union.Count);
        Assert.Single(union, item => !item.IsInline());
        Assert.Equal("Hi", union.GetText());

        Assert.Equal(0, first.SymmetricDifference(second).Count);
    }
}
