/*
 * For each element of the Grade10 role, warns when no parent is found through the role map, fails
 * when the parent's type counts as an invalid syntax structure, and passes otherwise.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Tagging;
using Roles;

namespace LblTagRootCheck
{
    class LblTagRootRule : TagRoleCheck
    {
        public LblTagRootRule()
            : base(RoleName.Grade10)
        {
        }

        protected override void ReportElement(TaggedElement node)
        {

            TaggedElement parent = TagUtilsWrapper.GetParentAsAware(node, PdfRoleMap);
            // Returning after the warning keeps a null parent from reaching getRight3ForH, and a
            // root element is neither passed nor failed.
            if (parent == null)
            {
                WarnOnStructureElement(node, Resources.CheckWarnLblTagAsRoot);
                return;
            }
            string parentTypeRight3 = TagUtilsWrapper.getRight3ForH(parent, PdfRoleMap);

            if (TagUtilsWrapper.IsInvalidSyntaxStructure(parentTypeRight3))
            {
                FailOnStructureElement(node, Resources.CheckFailLblTagInvalidSyntax);
            }
            else
            {
                IncrementPassed();
            }
        }



        public override string Id => BaseId + "-1";

        public override string Caption => Resources.CheckCaptionLblTag;

        public override uint UAWeight => 2;
    }
}
