/*
 * Checks each structure element whose tag, resolved through the role map, is LI. It passes when
 * the element's preorder tag list holds exactly one LBody entry and records a failure on that
 * element otherwise. Elements with any other tag are skipped and add neither a pass nor a failure.
 */
namespace ListChecks
{
    using System.Linq;
    using PdfRoles;

    class ListItemBodyCheck : AccessibilityCheckBase
    {
        public override void OnStructureElementStart(StructElement aSE)
        {
            string roleTag = TagUtilsWrapper.GetPdfTagParent(aSE, PdfRoleMap);
            if (!PdfRole.ListItemTag.Matches(roleTag))
            {
                return;
            }

            // Matches compares ordinally and case-sensitively, so lbody is not counted. For
            // example, zero or two LBody entries give counts of 0 or 2 and lead to the failure
            // below.
            if (UtilFunctions.GetPreorderTagList(aSE, PdfRoleMap, PdfRole.BodyTag).ToList().Count(PdfRole.BodyRole.Matches) == 1)
            {
                AddPassedCheck();
                return;
            }
            AddFailedCheck(aSE, FENREZA.Matterhorn.Properties.Resources.CheckFailLIContainsExactlyOneBody);
        }

        public override string Id
        {
            get
            {
                return "PDFUA1_CHECK_LI_EXACTLY_ONE_BODY";
            }
        }

        public override string Caption
        {
            get
            {
                return FENREZA.Matterhorn.Properties.Resources.CheckCaptionLIContainsExactlyOneBody;
            }
        }

        public override uint UAWeight => 1;
    }
}
