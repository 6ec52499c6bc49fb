using System.IO;
using System.Text;
using App.Caching2;
using FileHeaders;
using PdfWriter;
using TreeStorage;
using VersionNumbers;
using Xunit;

namespace Tests.Engine1;

public class BinaryLeafTests
{
    // Null objects, as an array of a given size holds them, and their clones (a cloned array)
    // are written as the keyword null when the document is saved.
    [Fact]
    public void NullObjectsAndTheirClonesAreWrittenAsNull()
    {
        var document = TreeDocument.Create();
        var array = new NodeModel.SequenceNode(2);
        document.Root.SetChild(CacheKey.FromName("Nulls"), array);
        document.Root.SetChild(CacheKey.FromName("Copy"), array.Clone());

        var output = new MemoryStream();
        new PdfFileWriter(new DocumentHeader { Version = PdfVersion.Version1_7 }).WriteDocument(document, output);
        string text = Encoding.GetEncoding(28591).GetString(output.ToArray());

        Assert.Contains("/Nulls[null null]", text);
        Assert.Contains("/Copy[null null]", text);
    }
}
