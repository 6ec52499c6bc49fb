using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Caching2;
using Xunit;

namespace Tests.Engine1;

public class XrefOffsetTests
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    static readonly string Obj = Word(unchecked(-(1902922417)) ^ -1902992997);
    static readonly string EndObj = Word(unchecked(1534115374 << 3) ^ -612047774);
    static readonly string R = Word(-1046580420 ^ -1046567618);
    static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

    // Offsets in a file count from its "%PDF-" header, so bytes before the header shift them all.
    // The file has a first section with the catalog and pages and an incremental update that adds
    // the Info dictionary and points back at the first section with Prev.
    [Fact]
    public void PrevSectionIsFoundInAFileWithBytesBeforeTheHeader()
    {
        var pdf = new StringBuilder("Mail header before the file\n");
        int header = pdf.Length;
        pdf.Append("%PDF-1.7\n");
        var offsets = new Dictionary<int, int>();
        void Add(int number, string body)
        {
            offsets[number] = pdf.Length - header;
            pdf.Append($"{number} 0 {Obj}\n{body}\n{EndObj}\n");
        }
        int Section(int[] numbers, int size, string entries)
        {
            int start = pdf.Length - header;
            pdf.Append($"{Word(253858594 ^ -2024833641 ^ -2005940777)}\n");
            foreach (int n in numbers)
                pdf.Append($"{n} 1\n{offsets[n]:D10} 00000 {Word(2039380640 >> 4 ^ 127519108)} \n");
            pdf.Append($"{Word(-682392722 ^ -682448734)}\n<< /Size {size}{entries} >>\n");
            pdf.Append($"startxref\n{start}\n%%EOF\n");
            return start;
        }
        Add(1, $"<< /Type /Catalog /Pages 2 0 {R} >>");
        Add(2, "<< /Type /Pages /Kids [] /Count 0 >>");
        int first = Section(new[] { 1, 2 }, 4, $" /Root 1 0 {R}");
        Add(4, "<< /Title (Updated) >>");
        Section(new[] { 4 }, 6, $" /Root 1 0 {R} /Info 4 0 {R} /Prev {first}");

        using var reader = new Readers.ArchiveReader(new MemoryStream(Latin1.GetBytes(pdf.ToString())));

        var catalog = reader.GetRootNode().GetNode(CacheKey.Root);
        Assert.Same(CacheKey.FromName("Catalog"), catalog.GetChild(CacheKey.Type).AsIndexed().Symbol);
    }
}
