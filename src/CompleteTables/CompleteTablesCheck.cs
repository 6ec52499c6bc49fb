/*
 * Warns on each structure element whose mapped role matches RoleName.Grade12 when its descendant
 * roles include no Grade14 match or no Grade15 match, and counts a pass otherwise. Each element is
 * judged alone as the visitor reaches it, with no state kept between calls.
 */
using FENREZA.Matterhorn.Properties;
using Roles;
using System;
using System.Collections.Generic;
using System.Linq;
using Tagging;

namespace CompleteTables
{
    class CompleteTablesCheck: CheckVisitors.PdfCheckBase
    {
        #region Main
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182598);

        public override string Caption => Resources.CheckCaptionCompleteTables;

        public override uint UAWeight => 1;

        #endregion Main

        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            base.OnStructureElementStart(structureElement);

            string structureElementRole = TagUtilsWrapper.GetStructureElementRole(structureElement, PdfRoleMap);

            if (!RoleName.Grade12.Matches(structureElementRole))
            {
                return;
            }

            // ToList lets the two counts below share one traversal instead of walking the
            // descendants twice.
            List<string> descendantRoles = UtilFunctions.GetDescendantRoles(structureElement, PdfRoleMap, (string)RoleName.Grade12).ToList();

            // Complete tables have at least 1 heading cell and 1 data cell
            int numHeadingCells = descendantRoles.Count(t => RoleName.Grade14.Matches(t));
            int numDataCells = descendantRoles.Count(t => RoleName.Grade15.Matches(t));

            // Example: two Grade14 roles and zero Grade15 roles give counts of 2 and 0, so a
            // warning is raised.
            if (numHeadingCells == 0 || numDataCells == 0)
            {
                WarnOnStructureElement(structureElement, Resources.CheckWarningCompleteTables);
            }
            else
            {
                // Is not missing heading or data cells
                IncrementPassed();
            }
        }
    }
}
