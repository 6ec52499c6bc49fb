/*
 * ReportElement checks elements passed in by the TagRoleCheck base, which is set up with
 * RoleName.Grade17. The element's role-mapped parent must be Grade12, and the sibling returned by
 * TagUtilsWrapper.GetSiblingElement then decides between pass, warning and failure.
 */
using TagRoleChecks;
using FENREZA.Matterhorn.Properties;
using Roles;
using Tagging;

namespace App.Checks.TagBodies
{
    internal class TBodyTagCheck : TagRoleCheck
    {
        public TBodyTagCheck()
            : base(RoleName.Grade17)
        {
        }

        public override string Id => "09-003";
        public override string Caption => Resources.CheckCaptionTBodyTag;
        public override uint UAWeight => 2;

        protected override void ReportElement(TaggedElement element)
        {
            var structureElement = TagUtilsWrapper.GetParentElement(element, PdfRoleMap);
            string str;
            // A missing parent, or a parent with no standard type, fails just as a parent of the
            // wrong type does.
            if (structureElement == null || (str = TagUtilsWrapper.GetStandardType(structureElement, PdfRoleMap)) == null || !RoleName.Grade12.Matches(str))
            {
                FailOnStructureElement(element, Resources.CheckFailTBodyTagInvalidSyntax);
                return;
            }

            var kid = TagUtilsWrapper.GetSiblingElement(element, PdfRoleMap);
            // Having no sibling, or a Grade02 sibling, only warns, although both cases use the
            // same message resource as the failures.
            if (kid == null)
            {
                WarnOnStructureElement(element, Resources.CheckFailTBodyTagInvalidSyntax);
                return;
            }

            var structType = TagUtilsWrapper.GetStandardType(kid, PdfRoleMap);
            if (RoleName.Grade02.Matches(structType))
            {
                WarnOnStructureElement(element, Resources.CheckFailTBodyTagInvalidSyntax);
                return;
            }

            // Only a Grade16 or Grade17 sibling passes; any other type fails.
            if (RoleName.Grade16.Matches(structType) || RoleName.Grade17.Matches(structType))
            {
                IncrementPassed();
            }
            else
            {
                FailOnStructureElement(element, Resources.CheckFailTBodyTagInvalidSyntax);
            }
        }
    }
}
