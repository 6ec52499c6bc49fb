/*
 * Collects two lists during the structure-tree walk: the destinations and normalized texts of
 * links under elements whose role matches Grade04, and the page and rectangle of heading-role
 * elements. OnStructureElementStart only fills these lists. OnDocumentEnd needs both lists
 * complete. It resolves each link destination against the catalog's named destinations and warns
 * when the target was found by name or not found at all. A resolved destination passes only if
 * some collected heading is on the same page, lies within 20 units of the destination top, and has
 * containing or similar normalized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Annotations.Link;
using Annotations.Text;
using DestinationTargets;
using ExplicitDestinations;
using Document.Holders;
using Geometry6;
using ExpressionFunctions;
using AnnotationHolders;
using PdfPageTree;
using Roles;
using Tagging;
using TagUtilities;

namespace TocLinkChecks
{
    internal class TocLinkDestinationCheck : CheckVisitors.PdfCheckBase
    {
        /// <summary>
        /// Heading roles are the reader roles plus Grade02, built once and shared by all instances.
        /// </summary>
        private static readonly IReadOnlyList<RoleName> HeadingLevelTagKeys = RoleName.GetReaderRoles().Append(RoleName.Grade02).ToList();
        /// <summary>
        /// The stored text is already normalized, so OnDocumentEnd compares it directly with
        /// CollectedHeading.NormalizedText.
        /// </summary>
        private readonly List<(TaggedElement linkStTreeElement, DestinationTarget destination, string linkText)> _linksToCheck = new List<(TaggedElement linkStTreeElement, DestinationTarget destination, string linkText)>();
        private readonly List<CollectedHeading> _collectedHeadings = new List<CollectedHeading>();

        #region Overrides of PdfCheckBase

        public override void OnStructureElementStart(TaggedElement structTreeElement)
        {
            base.OnStructureElementStart(structTreeElement);
            var structureElementRole = TagUtilsWrapper.Format(structTreeElement, PdfRoleMap);
            if (RoleName.Grade04.Matches(structureElementRole))
            {
                // Without a Grade24 tag under the element, it contributes no link.
                var linkTag = FindLinkTag(structTreeElement);
                if (linkTag == null)
                {
                    return;
                }

                // Only the first AnnotationHolder among the link tag's kids is used.
                var objectReference = linkTag.Kids.Select(kid => kid as AnnotationHolder).FirstOrDefault(markedObjectReference => markedObjectReference != null);
                if (objectReference == null)
                {
                    return;
                }

                if (objectReference != null)
                {
                    var linkAnnotation = objectReference.GetAnnotation() as LinkAnnotation;
                    if (linkAnnotation != null)
                    {
                        // A TextAnnotation action's resolved destination is stored even when null.
                        // Otherwise the link annotation's own destination is stored only when it
                        // resolves.
                        var textAction = linkAnnotation.Action as TextAnnotation;
                        DestinationTarget destination;
                        if (textAction == null)
                        {
                            destination = linkAnnotation.ResolveDestination();
                            if (destination != null)
                            {
                                // Contents takes precedence over the tag text. Normalizing lets
                                // "Chapter 1." and "chapter1" compare equal.
                                var contentsString = NormalizeText(linkAnnotation.Contents ?? TagUtilsWrapper.Length(linkTag));
                                _linksToCheck.Add((structTreeElement, destination, contentsString));
                            }
                        }
                        else
                        {
                            var contentsString = NormalizeText(linkAnnotation.Contents ?? TagUtilsWrapper.Length(linkTag));
                            _linksToCheck.Add((structTreeElement, textAction.ResolveDestination(), contentsString));
                        }
                    }
                }
            }

            // This is not an else, so an element whose role matches both tests is recorded as a
            // link source and as a heading.
            if (HeadingLevelTagKeys.Any(tk => tk.Matches(structureElementRole)))
            {
                var indexOfPage = TagUtilsWrapper.ToInt(structTreeElement);
                var headingDestination = TagUtilsWrapper.ItemAt(structTreeElement, indexOfPage, CurrentDocument);
                // A heading without a rectangle on its page is never recorded and so can never
                // match a link.
                if (headingDestination != null)
                {
                    _collectedHeadings.Add(new CollectedHeading(structTreeElement, indexOfPage, headingDestination, TagUtilsWrapper));
                }
            }
        }

        public override void OnDocumentEnd()
        {
            foreach (var (tocILinkStructureElement, destinationForTocILink, collectedLinkText) in _linksToCheck)
            {
                // The name dictionary may be absent, in which case a null destinations tree is
                // passed on. The second result says whether the target came from a name lookup.
                var (destinationFoundInPdf, targetFoundByName) = UtilFunctions.ResolveDestination(destinationForTocILink, CurrentDocument.GetCatalog().GetNameDictionary()?.GetDestinations());
                if (targetFoundByName)
                {
                    WarnOnStructureElement(tocILinkStructureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnTOCILinkIsNamed);
                    continue;
                }

                if (destinationFoundInPdf == null)
                {
                    WarnOnStructureElement(tocILinkStructureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnTOCILinkHasNoCorrespondingNameTableEntry);
                    continue;
                }

                // An InvalidCastException or NullReferenceException from the page-tag cast or a
                // missing member is caught below. The link is then neither passed nor warned.
                try
                {
                    (double height, int pageNumber) linkTargetProps;
                    // The compared height comes from a different member for each destination kind,
                    // namely the top of an XYZ, FitH, FitR or FitBH destination.
                    switch (destinationFoundInPdf.GetSource())
                    {
                        case XyzDestination xyzDestination:
                            linkTargetProps = (xyzDestination.GetTop().Number.GetDoubleValue(), ((PdfPage)xyzDestination.Page.GetTag()).Index);
                            break;
                        case FitHDestination fitHDestination:
                            linkTargetProps = (fitHDestination.GetTop().Number.GetDoubleValue(), ((PdfPage)fitHDestination.Page.GetTag()).Index);
                            break;
                        case FitRDestination fitRDestination:
                            linkTargetProps = (fitRDestination.GetTop().Number.GetDoubleValue(), ((PdfPage)fitRDestination.Page.GetTag()).Index);
                            break;
                        case FitBHDestination fitBHDestination:
                            linkTargetProps = (fitBHDestination.GetTop().Number.GetDoubleValue(), ((PdfPage)fitBHDestination.Page.GetTag()).Index);
                            break;
                        default:
                            // Other destination kinds get page -1, so they match only a heading
                            // recorded with that page index.
                            linkTargetProps = (0, -1);
                            break;
                    }

                    // Take a destination top of 700 and a heading bottom of 685: the difference is
                    // 15, which is within 20. The texts must then contain one another or reach the
                    // similarity threshold. For a 12-character heading the threshold is
                    // Math.Round(4.8) = 5. An empty link text is contained in every heading text,
                    // so it matches on position alone.
                    if (_collectedHeadings
                        .Where(collectedHeading => collectedHeading.PageIndex == linkTargetProps.pageNumber && Math.Abs(linkTargetProps.height - collectedHeading.Destination.GetBottom()) <= 20)
                        .Where(collectedHeading => collectedHeading.NormalizedText.Contains(collectedLinkText)
                                                   || collectedLinkText.Contains(collectedHeading.NormalizedText)
                                                   || UtilFunctions.GetSimilarity(collectedHeading.NormalizedText, collectedLinkText) >= Math.Round(collectedHeading.NormalizedText.Length * 0.4))
                        .ToList().Count == 0)
                    {
                        WarnOnStructureElement(tocILinkStructureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnTOCILinkPointsToIncorrectDestination);
                        continue;
                    }

                    // One pass is counted per link that matches at least one heading. Several
                    // matching headings still give a single pass.
                    IncrementPassed();
                }
                catch (Exception exception) when (exception is InvalidCastException || exception is NullReferenceException)
                {
                }
            }
        }

        public override string Id => "H38";

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionTOCILinksPointToCorrectDestination;
        public override uint UAWeight => 1;
        #endregion

        #region Helpers
        /// <summary>
        /// Only the first TaggedElement kid at each level is examined. That kid is returned if it
        /// matches Grade24; otherwise the search descends into it and later siblings are never
        /// visited.
        /// </summary>
        private TaggedElement FindLinkTag(IDocumentHolder structTreeElement)
        {
            foreach (var kid in structTreeElement.Kids)
            {
                if (kid is TaggedElement kidStructTreeDictionary)
                {
                    var tagRoleInDocument = TagUtilsWrapper.Format(kidStructTreeDictionary, PdfRoleMap);
                    return RoleName.Grade24.Matches(tagRoleInDocument) ? kidStructTreeDictionary : FindLinkTag(kidStructTreeDictionary);
                }
            }

            return null;
        }

        /// <summary>
        /// Whitespace and punctuation are removed before KD normalization and invariant
        /// lowercasing, so spacing and case differences do not affect comparisons.
        /// </summary>
        private static string NormalizeText(string text)
        {
            return new string(text.Where(c => !char.IsWhiteSpace(c) && !char.IsPunctuation(c)).ToArray()).Normalize(NormalizationForm.FormKD).ToLowerInvariant();
        }
        #endregion

        /// <summary>
        /// Holds a heading's page index and rectangle. Its text is read and normalized lazily, then
        /// cached.
        /// </summary>
        private class CollectedHeading
        {
            private readonly TaggedElement _structTreeDictionary;
            private readonly ITagUtils _tagUtilsWrapper;
            private string _textValue;
            private readonly int _pageIndex;
            private readonly Rectangle2 _destination;

            public int PageIndex => _pageIndex;

            public Rectangle2 Destination => _destination;

            /// <summary>
            /// The text is read through the tag utilities only when a link is first compared
            /// against this heading, and later calls reuse _textValue.
            /// </summary>
            public string NormalizedText => _textValue ?? (_textValue = NormalizeText(_tagUtilsWrapper.Length(_structTreeDictionary)));

            public CollectedHeading(TaggedElement structTreeDictionary, int pageIndex, Rectangle2 destination, ITagUtils tagUtilsWrapper)
            {
                _structTreeDictionary = structTreeDictionary;
                _pageIndex = pageIndex;
                _destination = destination;
                _tagUtilsWrapper = tagUtilsWrapper;
            }
        }
    }
}
