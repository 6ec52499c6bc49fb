using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtifactedParagraphs;
using IssueFactoryNs;
using Xunit;

namespace Tests.Checks;

public class ArtifactedBodyTextTests
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // A tagged page (as tests/Reports/TaggedPdf.cs writes it) with one paragraph, untitled, whose
    // layout box spans heights 380 to 420, and the given artifacts, each a line of text at its
    // height. The paragraph's type is the name the check looks for (a hidden string, so its
    // placeholder); the artifact tag is the name that the content reader makes artifacts of
    // (/Artifact).
    static Stream Page(params int[] artifactHeights)
    {
        string bdc = Word(1799185226 ^ 1799110648), emc = Word(165318450 ^ 165401548), bt = Word(-944356776 ^ -944300394),
            tf = Word(-288080864 ^ -288005708), td = Word(819413927 ^ 819338795), tj = Word(-1859469589 << 5 ^ 626426108),
            et = Word(1245591812 << 3 ^ 1374721320);
        string Line(string tag, int y, string text) => $"/{tag} {bdc} {bt} /F1 12 {tf} 72 {y} {td} ({text}) {tj} {et} {emc}\n";
        string content = Line("P <</MCID 0>>", 400, "Body") + string.Concat(artifactHeights.Select(y => Line("Artifact << >>", y, "Artifact")));
        List<string> Objects(string r, string t, string stream) => new List<string>
        {
            $"<< /Type /Catalog /Pages 2 0 {r} /Lang (en) /StructTreeRoot 5 0 {r} /MarkInfo << /Marked {t} >> >>",
            $"<< /Type /Pages /Kids [3 0 {r}] /Count 1 >>",
            $"<< /Type /Page /Parent 2 0 {r} /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 {r} >> >> /Contents 6 0 {r} /StructParents 0 >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Type /StructTreeRoot /K 7 0 {r} /ParentTree << /Nums [0 [8 0 {r}]] >> /ParentTreeNextKey 1 >>",
            $"<< /Length {content.Length} >>\n{stream}\n{content}endstream",
            $"<< /Type /StructElem /S /Document /P 5 0 {r} /K [8 0 {r}] >>",
            $"<< /Type /StructElem /S /{(string)Roles.RoleName.Grade33} /P 7 0 {r} /Pg 3 0 {r} /K 0 /A << /O /Layout /BBox [60 380 300 420] >> >>",
            "<< >>",
        };
        return TestPdf.Build(Objects);
    }

    // Artifacted body text is judged against the paragraphs, also those without a title: text
    // under a paragraph's box passes, text under none is warned about, and text in the page's
    // header margin is no body text.
    [Fact]
    public async Task OnlyArtifactedTextInTheBodyRegionIsWarnedAbout()
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateBasic());

        await all.ExecuteChecksAsync(Page(830, 400, 200), CancellationToken.None);

        Assert.Empty(all.Terminations);
        var check = ValidationRunTests.Leaves(all).OfType<ArtifactedBodyParagraphsCheck>().First();
        Assert.Equal((1, 1), (check.PassedCount, check.WarnedCount));
    }
}
