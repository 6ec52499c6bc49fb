using FENREZA.Matterhorn.Properties;
using Geometry6;
using MarkedContentModel;
using Model;
using PdfTextLayout;
using Roles;
using StructureTrees;
using System;
using System.Collections.Generic;
using System.Linq;
using Tagging;

namespace ArtifactedParagraphs
{
    /// <summary>
    /// Collects body text from marked content and tagged paragraphs during the walk, and matches
    /// them only at the end of the structure, when both lists are complete.
    /// </summary>
    internal class ArtifactedBodyParagraphsCheck : CheckVisitors.PdfCheckBase
    {
        /// <summary>
        /// Text with letters in the body region, along with its containing content and page index
        /// </summary>
        readonly List<ValueTuple<FormattedTexts.FormattedText, ContentContainer, int>> paragraphContents = new List<ValueTuple<FormattedTexts.FormattedText, ContentContainer, int>>();

        /// <summary>
        /// Structure tags we're interested in
        /// </summary>
        readonly IReadOnlyList<RoleName> targetTags = RoleName.ToReadOnlyList(new[] { RoleName.Grade33 });

        /// <summary>
        /// Paragraph structure elements along with their page index
        /// </summary>
        readonly List<ValueTuple<TaggedElement, int>> structureElementsList = new List<ValueTuple<TaggedElement, int>>();

        /// <summary>
        /// Region of the current page in which body text is looked for
        /// </summary>
        Rectangle2 bodyRectangle;

        /// <summary>
        /// Determine the body region of the page from its margins
        /// </summary>
        public override void OnPageStart()
        {
            // Gets the page crop box, if it is not there, the media box
            Rectangle2 cropBox = CurrentPage.CropBox ?? CurrentPage.MediaBox;
            // The margin is 15% of the crop box height, e.g. 120 for a box 800 high.
            double verticalMarginSize = cropBox.Height * 0.15;

            double minXCoordinate = cropBox.GetLeft();
            double maxXCoordinate = cropBox.GetRight();
            // Y grows downwards here (GetTop is the smaller Y), so the margin shrinks the region
            // inside the crop box, and text in the header and footer areas does not count as body
            // text.
            double minYCoordinate = cropBox.GetBottom() - verticalMarginSize;
            double maxYCoordinate = cropBox.GetTop() + verticalMarginSize;

            // The constructor takes left, top, right, bottom, so the smaller Y value comes second.
            bodyRectangle = new Rectangle2(minXCoordinate, maxYCoordinate, maxXCoordinate, minYCoordinate);
        }

        public override void OnMarkedContentStart(IMarkedContent markedContent)
        {
            base.OnMarkedContentStart(markedContent);
            if (markedContent is Constraints.NamedConstraint namedConstraint)
            {
                // Only named constraint content is searched here, and its nested containers are
                // searched recursively.
                TopElementIterator(namedConstraint);
            }
        }

        /// <summary>
        /// Collects the text with letters in the body region from the content and its nested content
        /// </summary>
        /// <param name="contentContainer">Content to search</param>
        void TopElementIterator(ContentContainer contentContainer)
        {
            foreach (ContentNode contentNode in contentContainer)
            {
                // Text without Unicode or without root info cannot be tested for letters or
                // position, so it is skipped.
                if (contentNode is FormattedTexts.FormattedText textContent && textContent.UnicodeText != null && textContent.GetRootInfo() != null)
                {
                    if (textContent.UnicodeText.Any(char.IsLetter) && textContent.GetRootInfo().IntersectsWith(bodyRectangle))
                    {
                        // The containing content is stored, not the text, because the overlap test
                        // later uses the container's bounds.
                        paragraphContents.Add((textContent, contentContainer, CurrentPage.Index));
                    }
                }

                if (contentNode is ContentContainer childContent)
                {
                    // A node can be both text and a container; such a node is recorded and also
                    // searched.
                    TopElementIterator(childContent);
                }
            }
        }

        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            base.OnStructureElementStart(structureElement);

            string structureElementRole = TagUtilsWrapper.GetStructureElementRole(structureElement, PdfRoleMap);

            // Only target tags are kept; elements without a rectangle are skipped in the overlap test.
            if (!targetTags.Any(t => t.Matches(structureElementRole)))
            {
                return;
            }

            // Add to a list of paragraph structure elements along with their page index
            int pageIndex = TagUtilsWrapper.GetPageIndex(structureElement);

            // A negative page index means the element could not be placed on a page, so it cannot
            // be compared with page content.
            if (pageIndex >= 0)
            {
                structureElementsList.Add((structureElement, pageIndex));
            }
        }

        public override void OnStructureEnd(DocumentInfo structureEnd)
        {
            foreach (var (textContent, compositeContent, pageIndex) in paragraphContents)
            {
                // Does this content overlap with any paragraph on the same page?
                bool overlapsRectangle =
                    structureElementsList
                    .Where(t => t.Item2 == pageIndex && t.Item1.Header != null)
                    .Select(t => new Rectangle2(t.Item1.Header))
                    .Any(compositeContent.GetRootInfo().IntersectsWith);

                // Each collected text passes or warns once; text overlapping several paragraphs
                // still counts as one pass.
                if (overlapsRectangle)
                {
                    IncrementPassed();
                }
                else
                {   // No paragraph on the same page overlaps the content
                    AddWarning(Resources.CheckWarnArtifactedBodyParagraphs, pageIndex, textContent.GetRootInfo(), textContent);
                }
            }
        }

        #region Main
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182546);

        public override string Caption => Resources.CheckCaptionArtifactedBodyParagraphs;

        public override uint UAWeight => 1;

        #endregion Main
    }
}
