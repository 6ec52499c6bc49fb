/*
 * Checks every structure element whose mapped role matches RoleName.Grade04 for a single link. It
 * counts the descendant roles gathered under Grade03 that match Grade24. A count of one passes,
 * and zero or several give different warnings.
 */
using System;
using System.Linq;
using Roles;
using Tagging;

namespace TocChecks
{
    internal class TocItemLinkCheck : CheckVisitors.PdfCheckBase
    {
        #region Overrides of PdfCheckBase

        public override void OnStructureElementStart(TaggedElement structTreeElement)
        {
            base.OnStructureElementStart(structTreeElement);
            var structElementRole = TagUtilsWrapper.Format(structTreeElement, PdfRoleMap);
            // Elements of any other role return here and count as neither passed nor warned.
            if (!RoleName.Grade04.Matches(structElementRole))
            {
                return;
            }

            // For example, two matching descendant roles give 2, which reaches the final branch
            // and the multiple-link warning.
            var identifiedLinks = UtilFunctions.GetDescendantRoles(structTreeElement, PdfRoleMap, (string)RoleName.Grade03).Count(RoleName.Grade24.Matches);
            if (identifiedLinks == 0)
            {
                WarnOnStructureElement(structTreeElement, FENREZA.Matterhorn.Properties.Resources.CheckFailTOCINotLinked);
            }
            else if (identifiedLinks == 1)
            {
                IncrementPassed();
            }
            else
            {
                WarnOnStructureElement(structTreeElement, FENREZA.Matterhorn.Properties.Resources.CheckFailTOCILinkedMultiple);
            }
        }

        public override string Id => "H39";

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionTOCIContainsLink;
        public override uint UAWeight => 1;
        #endregion
    }
}
