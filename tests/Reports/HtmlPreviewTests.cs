using System;
using System.IO;
using PdfReport;
using PdfToHtml;
using Xunit;

namespace Tests.Reports;

public class HtmlPreviewTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public HtmlPreviewTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    // Exports the file as the main window does once a document is loaded, and reads the page.
    private string Export(byte[] file)
    {
        string path = Path.Combine(folder, "document.pdf");
        File.WriteAllBytes(path, file);
        using (var pdf = PageDocument.OpenFile(path))
        {
            (string outputFolder, string page) = new PdfHtmlExporter(path, pdf).Export();
            try
            {
                Assert.Equal(outputFolder, Path.GetDirectoryName(page));
                return File.ReadAllText(page);
            }
            finally
            {
                Directory.Delete(outputFolder, true);
            }
        }
    }

    // The preview of a tagged page holds the text of each tagged paragraph, in the order of
    // the structure tree, each in its own element.
    [Fact]
    public void PreviewGivesTheTextOfEachStructureElementInOrder()
    {
        string html = Export(TaggedPdf.Build(true, ("Hello", null), ("World", null)));

        int hello = html.IndexOf("Hello", StringComparison.Ordinal);
        int world = html.IndexOf("World", StringComparison.Ordinal);
        Assert.True(hello >= 0 && world > hello + "Hello".Length, html);
    }

    // An element's ActualText stands for the element: its own content is not written.
    [Fact]
    public void ActualTextReplacesTheContentOfItsElement()
    {
        string html = Export(TaggedPdf.Build(true, ("Shown", null), ("Hidden", "Spoken")));

        Assert.Contains("Shown", html);
        Assert.Contains("Spoken", html);
        Assert.DoesNotContain("Hidden", html);
    }

    // A file without a structure tree still gives a page, with none of its content.
    [Fact]
    public void UntaggedFileGivesAPageWithoutContent()
    {
        string html = Export(TaggedPdf.Build(false, ("Untagged", null)));

        Assert.NotEmpty(html);
        Assert.DoesNotContain("Untagged", html);
    }
}
