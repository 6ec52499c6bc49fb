/*
 * Checks that a tagged element belongs to a print field that has a role. ReportElement, overridden
 * from TagRoleCheck, fails the element when no role value is found and otherwise counts a pass.
 */
using FENREZA.Matterhorn;
using TagRoleChecks;
using Roles;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;

namespace FormFieldChecks
{
    internal class FormFieldRoleCheck : TagRoleCheck
    {
        public FormFieldRoleCheck()
            : base(RoleName.Grade35)
        {
        }

        protected override void ReportElement(TaggedElement a)
        {
            // The null-conditional chain yields null when Owner, PrintField or Role is missing, so
            // each of those cases takes the failure branch.
            var rolemap = a.Owner?.PrintField?.Role;

            if (!rolemap.HasValue)
                FailOnStructureElement(a, Properties.Resources.CheckFailFormFieldHasRole);
            else
                IncrementPassed();
        }

        public override string Id
        {
            get { return "FieldHasRole"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionFormFieldHasRole; }
        }

        public override uint UAWeight
        {
            get { return 1; }
        }
    }
}
