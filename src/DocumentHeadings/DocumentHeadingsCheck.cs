/*
 * Passes the document once if any structure element has a mapped role matching one of
 * RoleName.GetReaderRoles(), and otherwise adds a single document-level warning at the end. The
 * per-element handler only sets a flag and the end handler reads it, so the verdict waits until
 * the whole tree has been visited.
 */
using FENREZA.Matterhorn.Properties;
using Roles;
using System.Linq;
using Tagging;

namespace DocumentHeadings
{
    internal class DocumentHeadingsCheck : CheckVisitors.PdfCheckBase
    {
        #region Main
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182630);

        public override string Caption => Resources.CheckCaptionDocumentHasHeadings;

        public override uint UAWeight => 1;

        #endregion Main

        #region Local variables
        private bool IsHeadingOrHeader;
        #endregion Local variables

        #region Methods
        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            base.OnStructureElementStart(structureElement);

            string RoleStr = TagUtilsWrapper.GetStructureElementRole(structureElement, PdfRoleMap);

            // Check if role is heading
            if (RoleName.GetReaderRoles().Any(heading => heading.Matches(RoleStr)))
            {
                IsHeadingOrHeader = true;
            }
        }

        public override void OnDocumentEnd()
        {
            if (IsHeadingOrHeader)
            {
                IncrementPassed();
            }
            else
            {
                // Page index -1 and null location and content attach the warning to the document
                // as a whole, not to a page.
                AddWarning(Resources.CheckWarnDocumentHasHeadings, -1, null, null);
            }
        }
        #endregion Methods
    }
}
