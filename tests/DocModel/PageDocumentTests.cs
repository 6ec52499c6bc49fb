using System.Collections.Generic;
using System.IO;
using System.Text;
using PdfReport;
using Xunit;

namespace Tests.DocModel;

// Opening a document is where every job starts: the main window shows its page count and info
// fields, the checks walk its pages and boxes.
public class PageDocumentTests
{
    // The parser compares its keywords (obj, R, xref, ...) with hidden strings, which stand here
    // as placeholders; the file is written with the same placeholders, taken from the same keys.
    private static string Keyword(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    private static readonly string Obj = Keyword(unchecked(-(1902922417)) ^ -1902992997);
    private static readonly string EndObj = Keyword(unchecked(1534115374 << 3) ^ -612047774);
    private static readonly string Ref = Keyword(-1046580420 ^ -1046567618);
    private static readonly string Xref = Keyword(253858594 ^ -2024833641 ^ -2005940777);
    private static readonly string Trailer = Keyword(-682392722 ^ -682448734);
    private static readonly string InUse = Keyword(2039380640 >> 4 ^ 127519108);
    private static readonly string Free = Keyword(1410695589 ^ 1410641809);

    // A small PDF built as bytes: three pages, two of them under an inner page-tree node with its
    // own media box, the last with its own boxes and rotation; an Info dictionary; and a
    // cross-reference table with the objects' real offsets.
    private static byte[] TwoPagePdf()
    {
        var objects = new List<string>
        {
            $"<< /Type /Catalog /Pages 2 0 {Ref} >>",
            $"<< /Type /Pages /Kids [6 0 {Ref} 4 0 {Ref}] /Count 3 /MediaBox [0 0 612 792] >>",
            $"<< /Type /Page /Parent 6 0 {Ref} /Resources << >> >>",
            $"<< /Type /Page /Parent 2 0 {Ref} /MediaBox [0 0 842 595] /CropBox [10 20 410 320] /Rotate 450 /Resources << >> >>",
            "<< /Title (Quarterly Report) /Author (Ada Lovelace) /Subject (Numbers) /Keywords (pdf, test) /Creator (Tests) /Producer (Tests.DocModel) >>",
            $"<< /Type /Pages /Parent 2 0 {Ref} /Kids [3 0 {Ref} 7 0 {Ref}] /Count 2 /MediaBox [0 0 500 700] >>",
            $"<< /Type /Page /Parent 6 0 {Ref} /Resources << >> >>",
        };
        var text = new StringBuilder("%PDF-1.6\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            offsets.Add(text.Length);
            text.Append(i + 1).Append(" 0 ").Append(Obj).Append("\n").Append(objects[i]).Append("\n").Append(EndObj).Append("\n");
        }
        int xref = text.Length;
        text.Append(Xref).Append("\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 ").Append(Free).Append(" \n");
        foreach (int offset in offsets)
        {
            text.Append(offset.ToString("D10")).Append(" 00000 ").Append(InUse).Append(" \n");
        }
        text.Append(Trailer).Append("\n<< /Size ").Append(objects.Count + 1).Append($" /Root 1 0 {Ref} /Info 5 0 {Ref} >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        return Encoding.ASCII.GetBytes(text.ToString());
    }

    [Fact]
    public void OpenedDocumentGivesPagesBoxesAndInfo()
    {
        using var document = PageDocument.OpenStream(new MemoryStream(TwoPagePdf()));

        Assert.Equal(3, document.Pages.Count);
        // The pages under the inner node inherit its media box, not the root's.
        Assert.Equal(500, document.Pages[0].MediaBox.Width, 6);
        Assert.Equal(700, document.Pages[1].MediaBox.Height, 6);
        // Without a crop box of its own or inherited, the crop box is the media box.
        Assert.Equal(700, document.Pages[0].CropBox.Height, 6);
        // The last page is found after the inner node's two pages and knows its place.
        Assert.Equal(2, document.Pages[2].Index);
        Assert.Equal(842, document.Pages[2].MediaBox.Width, 6);
        Assert.Equal(400, document.Pages[2].CropBox.Width, 6);
        Assert.Equal(300, document.Pages[2].CropBox.Height, 6);
        Assert.Equal(90, document.Pages[2].Rotate);

        Assert.Equal("Quarterly Report", document.Title);
        Assert.Equal("Ada Lovelace", document.Author);
        Assert.Equal("Numbers", document.Subject);
        Assert.Equal("pdf, test", document.Keywords);
        Assert.Equal("Tests.DocModel", document.Producer);
        Assert.Null(document.CreationDate);
    }

    // An XMP modification date that is no date counts as a missing one: the title still comes
    // from the Info dictionary.
    [Fact]
    public void UnreadableXmpDateCountsAsMissing()
    {
        string xmp = $"<{Keyword(48862)}>last Tuesday</{Keyword(48862)}>";
        using var document = PageDocument.OpenStream(Tests.Checks.TestPdf.Build((r, t, stream) => new List<string>
        {
            $"<< /Type /Catalog /Pages 2 0 {r} /Metadata 4 0 {r} >>",
            $"<< /Type /Pages /Kids [3 0 {r}] /Count 1 >>",
            $"<< /Type /Page /Parent 2 0 {r} /MediaBox [0 0 612 792] >>",
            $"<< /Type /Metadata /Subtype /XML /Length {xmp.Length} >>\n{stream}\n{xmp}\nendstream",
            "<< /Title (Quarterly Report) >>",
        }));
        Assert.Equal("Quarterly Report", document.Title);
    }
}
