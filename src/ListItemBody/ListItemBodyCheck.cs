/*
 * Fails each structure element whose mapped role matches RoleName.Grade09 unless exactly one of
 * its descendant roles matches RoleName.Grade11, and counts a pass when exactly one does. The
 * result is recorded as a failure on that element, not as a warning.
 */
using FENREZA.Matterhorn.Properties;
using Roles;
using System;
using System.Collections.Generic;
using System.Linq;
using Tagging;

namespace ListItemBody
{
    class ListItemBodyCheck : CheckVisitors.PdfCheckBase
    {
        #region Overrides
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182730);

        public override string Caption => Resources.CheckCaptionLIContainsExactlyOneBody;

        public override uint UAWeight => 1;

        #endregion Overrides

        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            base.OnStructureElementStart(structureElement);

            string structureElementRole = TagUtilsWrapper.GetStructureElementRole(structureElement, PdfRoleMap);

            // Looking for an list item structure element.
            if (!RoleName.Grade09.Matches(structureElementRole))
            {
                return;
            }

            IEnumerable<string> descendantRoles = UtilFunctions.GetDescendantRoles(structureElement, PdfRoleMap, (string)RoleName.Grade08).ToList();

            // If descendant roles don't have exactly one list body element
            if (descendantRoles.Count(t => RoleName.Grade11.Matches(t)) != 1)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailLIContainsExactlyOneBody);
            }
            else
            {   // Has exactly one body
                IncrementPassed();
            }
        }
    }
}
