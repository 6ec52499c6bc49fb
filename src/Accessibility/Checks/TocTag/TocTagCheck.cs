/*
 * Checks where each Grade03 element sits, using the role-mapped type of its parent. At the root it
 * warns. Under a block-level parent it passes only when that parent also matches Grade03. Under
 * span-level or non-block grouping parents it warns, and other parent types pass.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Roles;
using Tagging;

namespace Accessibility.Checks.TocTag
{
    internal class TocTagCheck : TagRoleCheck
    {
        public TocTagCheck()
            : base(RoleName.Grade03)
        {
        }

        protected override void ReportElement(TaggedElement element) {
            var parent = TagUtilsWrapper.GetParentElement(element, PdfRoleMap);
            if (parent == null) {
                WarnOnStructureElement(element, Resources.CheckWarnTOCTagAsRoot);
                return;
            }

            string type = TagUtilsWrapper.GetRoleMappedType(parent, PdfRoleMap);
            // A parent whose type cannot be mapped records nothing.
            if (type == null) {
                return;
            }

            if (TagUtilsWrapper.IsBlockLevelType(type))  {
                // Only a block-level parent that also matches Grade03 passes here, which lets
                // Grade03 elements nest.
                if (RoleName.Grade03.Matches(type))  {
                    IncrementPassed();
                } else {
                   FailOnStructureElement(element, Resources.CheckFailTOCTagInvalidSyntax);
                }
            } else if (TagUtilsWrapper.IsSpanLevelType(type)) {
                WarnOnStructureElement(element, Resources.CheckWarnTOCInappropriateUse);
            } else if (TagUtilsWrapper.IsGroupingType(type)) {
                // A grouping parent placed as a block records neither a pass nor a warning.
                // Span-level and non-block grouping parents share one warning message.
                if (UtilFunctions.GetPlacement(parent) != PlacementTypes.PlacementKind.Block)
                {
                    WarnOnStructureElement(element, Resources.CheckWarnTOCInappropriateUse);
                }
            } else {
                IncrementPassed();
            }
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage((-168483380) ^ 1515056024 ^ (-1346661124)); }
        public override string Caption { get => Resources.CheckCaptionTOCTag; }
        public override uint UAWeight { get => 2; }
    }
}
