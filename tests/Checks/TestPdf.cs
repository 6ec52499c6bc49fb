using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tests.Checks;

/// <summary>
/// Writes a one-page PDF without tags, as a test input. The reader's keywords (obj, endobj, R,
/// xref and its entry kinds, trailer) are hidden strings of the program, so the objects it reads
/// are written with those words, fetched through the same accessor and keys as the reader. The
/// rasterizer stand-in that the contrast check opens reads plain PDF syntax: a plain copy of the
/// same objects stands between them, where the cross-reference table does not point.
/// </summary>
internal static class TestPdf
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    static readonly string Obj = Word(unchecked(-(1902922417)) ^ -1902992997);
    static readonly string EndObj = Word(unchecked(1534115374 << 3) ^ -612047774);
    static readonly string Reference = Word(-1046580420 ^ -1046567618);
    static readonly string Xref = Word(253858594 ^ -2024833641 ^ -2005940777);
    static readonly string InUse = Word(2039380640 >> 4 ^ 127519108);
    static readonly string Free = Word(1410695589 ^ 1410641809);
    static readonly string Trailer = Word(-682392722 ^ -682448734);

    static readonly string[] Objects =
    {
        "<< /Type /Catalog /Pages 2 0 R{0} >>",
        "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
        "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >>",
    };

    /// <param name="catalogEntries">More entries of the catalog, e.g. " /Lang (en)".</param>
    public static Stream Untagged(string catalogEntries = "")
    {
        var pdf = new StringBuilder("%PDF-1.7\n");
        var offsets = new List<int>();
        for (int i = 0; i < Objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {Obj}\n{Objects[i].Replace(" R", " " + Reference).Replace("{0}", catalogEntries)}\n{EndObj}\n");
        }
        for (int i = 0; i < Objects.Length; i++)
            pdf.Append($"{i + 1} 0 obj\n{Objects[i].Replace("{0}", catalogEntries)}\nendobj\n");
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");
        int xref = pdf.Length;
        pdf.Append($"{Xref}\n0 {Objects.Length + 1}\n0000000000 65535 {Free}\n");
        foreach (int offset in offsets)
            pdf.Append($"{offset:D10} 00000 {InUse}\n");
        pdf.Append($"{Trailer}\n<< /Size {Objects.Length + 1} /Root 1 0 {Reference} >>\nstartxref\n{xref}\n%%EOF\n");
        return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
    }

    /// <summary>
    /// Writes the objects that <paramref name="objects"/> gives for a reference word, a true
    /// keyword and a stream keyword: first in plain syntax, then with the reader's placeholders,
    /// which the cross-reference table points at. The last object is the Info dictionary.
    /// </summary>
    public static Stream Build(Func<string, string, string, List<string>> objects)
    {
        var pdf = new StringBuilder("%PDF-1.7\n");
        pdf.Append(string.Concat(objects("R", "true", "stream").Select((o, i) => $"{i + 1} 0 obj\n{o}\nendobj\n")));
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");
        List<string> hidden = objects(Reference, Word(75780), Word(unchecked(-1349093218 << 1) ^ 1596843126));
        var offsets = new List<int>();
        for (int i = 0; i < hidden.Count; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {Obj}\n{hidden[i]}\n{EndObj}\n");
        }
        int xref = pdf.Length;
        pdf.Append($"{Xref}\n0 {hidden.Count + 1}\n0000000000 65535 {Free} \n");
        pdf.Append(string.Concat(offsets.Select(offset => $"{offset:D10} 00000 {InUse} \n")));
        pdf.Append($"{Trailer}\n<< /Size {hidden.Count + 1} /Root 1 0 {Reference} /Info {hidden.Count} 0 {Reference} >>\nstartxref\n{xref}\n%%EOF\n");
        return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
    }
}
