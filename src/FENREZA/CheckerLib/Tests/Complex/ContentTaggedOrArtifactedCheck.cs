using FENREZA.Matterhorn;
using CheckVisitors;
using StructureNodes;
using ContentVisiting;
using PathShapes;
using StructureTreeNodes;
using FormattedTexts;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Content is tagged or artifacted
    /// </summary>
    internal class ContentTaggedOrArtifactedCheck : PdfCheckBase
    {
        /// <summary>
        /// The two flags together mean InsideManager reports both tagged and artifacted marked
        /// content, which CheckProperAlternative depends on. Dropping either flag would make every
        /// item of that kind fail.
        /// </summary>
        public ContentTaggedOrArtifactedCheck()
        {
            // Track tagged and artifacted marked content
            InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.TaggedContent | IContentVisitor.CheckCategoryFlags.Artifacts);
        }

        /// <summary>
        /// Passes content that is tagged or artifacted and reports all other content
        /// </summary>
        /// <param name="content">The content object</param>
        /// <param name="message">The failure message</param>
        private void CheckProperAlternative(ContentItem content, string message)
        {
            // The state is read at the moment of the draw, so it reflects the innermost marked
            // content enclosing this item. Either a tag or an artifact is enough for a pass.
            if (InsideManager.MarkedContent.IsTagged() || InsideManager.MarkedContent.IsArtifact())
            {
                IncrementPassed();
                return;
            }

            // Each untagged item produces its own failure, so one page can report many failures
            // for this check.
            FailOnContentObject(content, message);
        }

        /// <summary>
        /// Method handler for processing a path
        /// </summary>
        /// <param name="path">The path</param>
        public override void OnPath(PathShape path)
        {
            // Paths, text and images share one rule and differ only in the failure message.
            CheckProperAlternative(path, Properties.Resources.CheckFailContentIsTaggedOrArtifactedPath);
        }

        /// <summary>
        /// Method handler for text draw
        /// </summary>
        /// <param name="text">The text draw</param>
        public override void OnText(FormattedText text)
        {
            CheckProperAlternative(text, Properties.Resources.CheckFailContentIsTaggedOrArtifactedText);
        }

        /// <summary>
        /// Method handler for processing an image
        /// </summary>
        /// <param name="image">The image to process</param>
        public override void OnImage(StructureElementWrapper image)
        {
            CheckProperAlternative(image, Properties.Resources.CheckFailContentIsTaggedOrArtifactedImage);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_CONTENT_IS_TAGGED_OR_ARTIFACTED";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionContentIsTaggedOrArtifacted;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 5;
    }
}
