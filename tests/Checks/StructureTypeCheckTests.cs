using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using HeadingChecks;
using IssueFactoryNs;
using NoCircularMappingsChecks;
using Roles;
using Xunit;

namespace Tests.Checks;

public class StructureTypeCheckTests
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // The standard structure types are hidden strings: a non-heading standard type (the first
    // that the tag filter lists) and H1 are written under their placeholders.
    static readonly string Standard = Word((-750021935 + 925023051) ^ 175003514);
    static readonly string H1 = RoleName.Writer;

    // A one-page file whose structure tree is a standard non-heading element holding an H1, with
    // a role map in which two names map to each other. Written as TestPdf writes its objects.
    static Stream Tagged()
    {
        string obj = Word(unchecked(-(1902922417)) ^ -1902992997), endObj = Word(unchecked(1534115374 << 3) ^ -612047774);
        string r = Word(-1046580420 ^ -1046567618), xref = Word(253858594 ^ -2024833641 ^ -2005940777);
        string inUse = Word(2039380640 >> 4 ^ 127519108), free = Word(1410695589 ^ 1410641809), trailer = Word(-682392722 ^ -682448734);
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R /Lang (en) /StructTreeRoot 4 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >>",
            "<< /Type /StructTreeRoot /K 5 0 R /RoleMap << /Loop /Round /Round /Loop >> >>",
            $"<< /Type /StructElem /S /{Standard} /P 4 0 R /K [6 0 R] >>",
            $"<< /Type /StructElem /S /{H1} /P 5 0 R >>",
        };
        var pdf = new StringBuilder("%PDF-1.7\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {obj}\n{objects[i].Replace(" R", " " + r)}\n{endObj}\n");
        }
        for (int i = 0; i < objects.Length; i++)
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");
        int start = pdf.Length;
        pdf.Append($"{xref}\n0 {objects.Length + 1}\n0000000000 65535 {free}\n");
        foreach (int offset in offsets)
            pdf.Append($"{offset:D10} 00000 {inUse}\n");
        pdf.Append($"{trailer}\n<< /Size {objects.Length + 1} /Root 1 0 {r} >>\nstartxref\n{start}\n%%EOF\n");
        return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
    }

    // The first heading is judged, not the first typed element before it; each of two names that
    // map to each other is a circular mapping.
    [Fact]
    public async Task FirstHeadingAndRoleMapCycleAreFound()
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault(), CheckFactory.CreateExtended(), CheckFactory.CreateBasic());

        await all.ExecuteChecksAsync(Tagged(), CancellationToken.None);

        var leaves = ValidationRunTests.Leaves(all).ToList();
        var heading = leaves.OfType<FirstHeadingH1Check>().First(leaf => leaf.ShadowCheck == null);
        Assert.Equal((1, 0), (heading.PassedCount, heading.FailedCount));
        var circular = leaves.OfType<NoCircularMappingsCheck>().First(leaf => leaf.ShadowCheck == null);
        Assert.Equal((0, 2), (circular.PassedCount, circular.FailedCount));
    }
}
