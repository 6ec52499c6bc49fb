/*
 * Flags marked content tied to the structure tree when it appears inside an artifact. The
 * constructor sets up the shared marked-content tracker before any content is visited. On each
 * marked-content start, the base handling runs first. Then content that belongs to the catalog's
 * structure tree fails if the tracker reports an artifact context, and passes otherwise.
 */
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using MarkedContentModel;
using ContentVisiting;

namespace PdfAccessibility.ArtifactContent
{
  internal class ArtifactTaggedContentCheck : PdfCheckBase
  {
    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2009007095);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionNoTaggedContentInArtifacts;
      }
    }

    public override uint UAWeight
    {
      get
      {
        return 1u;
      }
    }

    public ArtifactTaggedContentCheck()
    {
      // Tells the shared marked-content tracker to record when content sits inside an artifact,
      // which IsArtifact reads below.
      InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.Artifact);
    }

    public override void OnMarkedContentStart(IMarkedContent a)
    {
      base.OnMarkedContentStart(a);
      // Marked content for which ContainsNode is false for the structure tree is skipped, so it
      // adds neither a pass nor a failure.
      if (!a.ContainsNode(CurrentDocument.GetCatalog().GetStructureTree()))
      {
        return;
      }

      if (InsideManager.MarkedContent.IsArtifact())
      {
        FailOnMarkedContent(a, Resources.CheckFailNoTaggedContentInArtifacts);
      }
      else
      {
        IncrementPassed();
      }
    }
  }

}
