using App.Caching2;
using NodeModel;
using PdfIntegers;
using PdfNames;
using Xunit;
using Dictionary = ObjectTree.TreeNode;

namespace Tests.DocModel;

public class LinkDestinationTests
{
    // A link whose Dest is an explicit destination, [page /XYZ left top zoom], as the PDF/UA
    // report writes for its outline and as the TOC link check reads: the type name is the PDF
    // name, and the destination is the one that keeps a position on the page.
    [Fact]
    public void ExplicitXyzDestinationIsReadAsAPosition()
    {
        var page = new Dictionary();
        page.SetChild(CacheKey.FromName("Type"), new PdfName("Page"));
        page.GetOrCreateContext();
        var dest = new SequenceNode();
        dest.Add(page);
        dest.Add(new PdfName("XYZ"));
        dest.Add(new PdfInteger(0));
        dest.Add(new PdfInteger(792));
        dest.Add(new PdfInteger(0));
        var link = new Dictionary();
        link.SetChild(CacheKey.FromName("Subtype"), new PdfName("Link"));
        link.SetChild(CacheKey.FromName("Dest"), dest);

        var target = Annotations.Link.LinkAnnotation.GetOrCreate(LinkAnnotations.LinkAnnotation.CreateFromPOS(link)).ResolveDestination();

        Assert.IsType<DestinationTargets.XyzTarget>(target);
    }
}
