using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tests.Reports;

/// <summary>
/// Writes a small one-page PDF: each paragraph is a line of Helvetica text in its own marked
/// content, tagged as a P (object 8 on) under one Document element (object 7), unless the file is
/// to be untagged; an empty Info dictionary comes last.
/// </summary>
internal static class TaggedPdf
{
    // The parser compares its keywords (obj, R, xref, true, ...) with hidden strings; its objects
    // are written with the placeholders that stand for them, taken from the same keys.
    private static string Keyword(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    private static readonly string Obj = Keyword(unchecked(-(1902922417)) ^ -1902992997);
    private static readonly string EndObj = Keyword(unchecked(1534115374 << 3) ^ -612047774);
    private static readonly string Stream = Keyword(unchecked(-1349093218 << 1) ^ 1596843126);
    private static readonly string R = Keyword(-1046580420 ^ -1046567618);
    private static readonly string Xref = Keyword(253858594 ^ -2024833641 ^ -2005940777);
    private static readonly string Trailer = Keyword(-682392722 ^ -682448734);
    private static readonly string InUse = Keyword(2039380640 >> 4 ^ 127519108);
    private static readonly string Free = Keyword(1410695589 ^ 1410641809);
    private static readonly string True = Keyword(75780);

    // The content operators are hidden strings as well: BDC, EMC, BT, Tf, Td, Tj, ET.
    private static readonly string Bdc = Keyword(1799185226 ^ 1799110648);
    private static readonly string Emc = Keyword(165318450 ^ 165401548);
    private static readonly string Bt = Keyword(-944356776 ^ -944300394);
    private static readonly string Tf = Keyword(-288080864 ^ -288005708);
    private static readonly string Td = Keyword(819413927 ^ 819338795);
    private static readonly string Tj = Keyword(-1859469589 << 5 ^ 626426108);
    private static readonly string Et = Keyword(1245591812 << 3 ^ 1374721320);

    private static List<string> Objects(bool tagged, (string Text, string ActualText)[] paragraphs, string r, string t, string stream)
    {
        string content = string.Concat(paragraphs.Select((p, i) =>
            $"/P <</MCID {i}>> {Bdc} {Bt} /F1 12 {Tf} 72 {700 - 20 * i} {Td} ({p.Text}) {Tj} {Et} {Emc}\n"));
        string kids = string.Concat(paragraphs.Select((p, i) => $"{8 + i} 0 {r} "));
        var objects = new List<string>
        {
            $"<< /Type /Catalog /Pages 2 0 {r} /Lang (en)" + (tagged ? $" /StructTreeRoot 5 0 {r} /MarkInfo << /Marked {t} >>" : "") + " >>",
            $"<< /Type /Pages /Kids [3 0 {r}] /Count 1 >>",
            $"<< /Type /Page /Parent 2 0 {r} /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 {r} >> >> /Contents 6 0 {r} /StructParents 0 >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Type /StructTreeRoot /K 7 0 {r} /ParentTree << /Nums [0 [{kids}]] >> /ParentTreeNextKey 1 >>",
            $"<< /Length {content.Length} >>\n{stream}\n{content}endstream",
            $"<< /Type /StructElem /S /Document /P 5 0 {r} /K [{kids}] >>",
        };
        objects.AddRange(paragraphs.Select((p, i) => $"<< /Type /StructElem /S /P /P 7 0 {r} /Pg 3 0 {r} /K {i}"
            + (p.ActualText == null ? "" : $" /ActualText ({p.ActualText})") + " >>"));
        objects.Add("<< >>");
        return objects;
    }

    public static byte[] Build(bool tagged, params (string Text, string ActualText)[] paragraphs)
    {
        // The renderer stand-in finds objects by scanning for them in plain syntax, so each object
        // is first written that way; the cross-reference table points the parser at the copies
        // written with the placeholders.
        List<string> plain = Objects(tagged, paragraphs, "R", "true", "stream");
        var pdf = new StringBuilder("%PDF-1.7\n");
        pdf.Append(string.Concat(plain.Select((o, i) => $"{i + 1} 0 obj\n{o}\nendobj\n")));
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");

        List<string> objects = Objects(tagged, paragraphs, R, True, Stream);
        var offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {Obj}\n{objects[i]}\n{EndObj}\n");
        }
        int xref = pdf.Length;
        pdf.Append($"{Xref}\n0 {objects.Count + 1}\n0000000000 65535 {Free} \n");
        pdf.Append(string.Concat(offsets.Select(offset => $"{offset:D10} 00000 {InUse} \n")));
        pdf.Append($"{Trailer}\n<< /Size {objects.Count + 1} /Root 1 0 {R} /Info {objects.Count} 0 {R} >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }
}
