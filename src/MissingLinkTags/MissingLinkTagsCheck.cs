using FENREZA.Matterhorn.Properties;
using Geometry6;
using MarkedContentModel;
using Roles;
using StructureTrees;
using System.Linq;
using System.Text.RegularExpressions;
using Tagging;

namespace MissingLinkTags
{
    internal class MissingLinkTagsCheck : CheckVisitors.PdfCheckBase
    {
        // These regexes all match against a URI, as specified in https://www.loc.gov/preservation/digital/formats/fdd/fdd000236.shtml#ABNF
        static readonly Regex[] uriRegexes = new Regex[]
        {
            //        scheme      :         //       subdomains/port/path       ?        querystring                #           fragment
            new Regex(@"^\w[\w.+-]*:\/\/([\w.~:@-])+(\/[\w.~]*)*(\?[\w.~%=;&]*)?(#[\w.~]*)?$",RegexOptions.IgnoreCase | RegexOptions.CultureInvariant),
            new Regex(@"^\w[\w.+-]*:([\w.~!+@-]*\/)*[\w.~!+-]+(\?[\w.~%=;&]*)?(#[\w.~]*)?$",RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)
        };

        /// <summary>
        /// Root of the destinations, used to find the structure element that owns each piece of
        /// marked content.
        /// </summary>
        DocumentInfo documentDestinations;

        // Load the document structure root
        public override void OnDocumentStart()
        {
            // Loaded per document so lookups never use the previous document's structure.
            documentDestinations = CurrentDocument.GetCatalog().GetStructureTree();
        }

        /// <summary>
        /// Called when the parser finds marked content.
        /// </summary>
        /// <param name="markedContent">marked content object</param>
        public override void OnMarkedContentStart(IMarkedContent markedContent)
        {
            // Content lying wholly outside the visible page is ignored; the media box stands in
            // when there is no crop box.
            Rectangle2 cropBox = CurrentPage.CropBox ?? CurrentPage.MediaBox;

            // Named constraint content is skipped here.
            if (markedContent is Constraints.NamedConstraint ||
                !cropBox.IntersectsWith(markedContent.GetBoundingBox())) 
            {
                return;
            }

            // If this doesn't have an MCID, we can't check it
            if (!markedContent.MCID.HasValue)
            {
                return;
            }

            // Check if the text is a URI
            Match uriMatch = uriRegexes
                .Select(regex => regex.Match(markedContent.UnicodeText))
                .FirstOrDefault(match => match.Success);

            // If it's not a URI, early out
            if (uriMatch == null)
            {
                return;
            }

            // Is there a Link parent?
            if (ParentIsLinkButNotAnnotated(markedContent.FindElement(documentDestinations)))
            {
                IncrementPassed();
                return;
            }

            // URI-shaped text that has no link ancestor fails.
            FailOnMarkedContent(markedContent, Resources.CheckFailMissingLinkTags);
        }

        /// <summary>
        /// Check if the structure element or one of its parents is a link
        /// </summary>
        /// <param name="structureElement">Parent structure element</param>
        bool ParentIsLinkButNotAnnotated(TaggedElement structureElement)
        {
            // Reaching null means the top of the tree was passed without finding a link.
            if (structureElement == null)
            {
                return false;
            }

            string structureElementRole = TagUtilsWrapper.GetStructureElementRole(structureElement, PdfRoleMap);

            // Link present in structure tree as valid Link structure type
            if (RoleName.Grade24.Matches(structureElementRole)) 
            {
                return true;
            }

            // Stops climbing when the parent is not a tagged element, which is treated as no link.
            return ParentIsLinkButNotAnnotated(structureElement.Parent as TaggedElement);
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182782);

        public override string Caption => Resources.CheckCaptionMissingLinkTags;

        public override uint UAWeight => 1;
    }
}
