/*
 * Judges each element of the base role by its parent's standard role, which is resolved through
 * the role map. A root element only warns. A parent matching RoleName.Owner passes. A parent with
 * any other standard role fails as invalid syntax, and a parent whose role is not standard warns
 * as inappropriate use.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Roles;
using Tagging;

namespace PdfAccessibility.PartTags
{
    internal class PartTagCheck : TagRoleCheck
    {
        public PartTagCheck()
            : base(RoleName.Guest)
        {
        }

        protected override void ReportElement(TaggedElement a)
        {
            TaggedElement parent = TagUtilsWrapper.GetParent(a, PdfRoleMap);
            if (parent == null)
            {
                WarnOnStructureElement(a, Resources.CheckWarnPartTagAsRoot);
            }
            else
            {
                string text = TagUtilsWrapper.GetStandardRole(parent, PdfRoleMap);
                // When the parent's standard role is null, the element gets no pass, failure or
                // warning.
                if (text == null)
                {
                    return;
                }

                // The Owner match is tested before IsStandardRole, so an accepted parent never
                // reaches the failure branch even though its role may be standard.
                if (RoleName.Owner.Matches(text))
                {
                    IncrementPassed();
                }
                else if (TagUtilsWrapper.IsStandardRole(text))
                {
                    FailOnStructureElement(a, Resources.CheckFailPartTagInvalidSyntax);
                }
                else
                {
                    WarnOnStructureElement(a, Resources.CheckWarnPartInappropriateUse);
                }
            }
        }

        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(945563804 + 679940945 ^ 1625321381);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionPartTag;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2u;
            }
        }
    }

}
