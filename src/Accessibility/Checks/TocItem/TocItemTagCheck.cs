/*
 * Checks that each Grade04 element has a role-mapped parent matching Grade03. A missing parent or
 * any other parent type fails with the same message, so only a Grade03 parent passes.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Roles;
using Tagging;

namespace Accessibility.Checks.TocItem
{
    internal class TocItemTagCheck : TagRoleCheck
    {
        public TocItemTagCheck()
            : base(RoleName.Grade04)
        {
        }

        protected override void ReportElement(TaggedElement element) {
            var parent = TagUtilsWrapper.GetParentElement(element, PdfRoleMap);

            // Unlike the Grade03 check, a missing parent here is a failure rather than a root
            // warning.
            if (parent != null) {
                string type = TagUtilsWrapper.GetRoleMappedType(parent, PdfRoleMap);
                if (RoleName.Grade03.Matches(type)) {
                    IncrementPassed();
                    return;
                }
            }

            FailOnStructureElement(element, Resources.CheckFailTOCITagInvalidSyntax);
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311268122); }
        public override string Caption { get => Resources.CheckCaptionTOCITag; }
        public override uint UAWeight { get => 2; }
    }
}
