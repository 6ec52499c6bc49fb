using System.IO;
using System.Text;
using App.Caching2;
using FileHeaders;
using PdfNames;
using PdfWriter;
using TreeStorage;
using VersionNumbers;
using Xunit;

namespace Tests.Engine1;

public class WriterTests
{
    // A document is written as header, numbered objects, cross-reference table and trailer; the
    // startxref value is the byte offset of the table, and every indirect object (the catalog
    // and the page tree it refers to) is written once.
    [Fact]
    public void WrittenFileHasHeaderObjectsAndStartxrefPointingAtTheTable()
    {
        var document = TreeDocument.Create();
        document.Root.SetChild(CacheKey.Type, new PdfName(CacheKey.FromName("Catalog")));
        var pages = new ObjectTree.TreeNode();
        pages.SetChild(CacheKey.Type, new PdfName(CacheKey.Pages));
        document.Root.SetChild(CacheKey.Pages, pages);
        pages.GetOrCreateContext();

        var output = new MemoryStream();
        new PdfFileWriter(new DocumentHeader { Version = PdfVersion.Version1_7 }).WriteDocument(document, output);
        string text = Encoding.GetEncoding(28591).GetString(output.ToArray());

        Assert.StartsWith("%PDF-", text);
        Assert.Contains("\n1 0 obj", text);
        Assert.Contains("\n2 0 obj", text);
        Assert.DoesNotContain("3 0 obj", text);
        Assert.Contains("/Type/Pages", text.Replace(" ", ""));
        int startxref = text.LastIndexOf("startxref");
        Assert.True(startxref > 0);
        string[] tail = text.Substring(startxref).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        int offset = int.Parse(tail[1]);
        Assert.StartsWith("xref", text.Substring(offset));
        Assert.Equal("%%EOF", tail[2]);
        Assert.True(text.IndexOf("trailer", offset) > offset);
    }
}
