/*
 * Checks each element of the Grade34 role for alternate text, failing it when neither ActualText
 * nor a non-empty Title is present and counting it as passed otherwise.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Tagging;
using Roles;

namespace FormulaAltTextCheck
{
    class FormulaAltTextRule : TagRoleCheck
    {
        public FormulaAltTextRule()
            : base(RoleName.Grade34)
        {
        }


        protected override void ReportElement(TaggedElement node)
        {
            // Only null is tested for ActualText, so an empty ActualText still passes, while Title
            // must be non-empty.
            if (node.ActualText == null && string.IsNullOrEmpty(node.Title))
            {
                FailOnStructureElement(node, Resources.CheckFailFormulaWithNoAltText);
            }
            else
            {
                IncrementPassed();
            }
        }


        public override string Id => CheckFigureWithAltText.BaseId +"-2";


        public override string Caption => Resources.CheckCaptionFormulaHasAltText;


        public override uint UAWeight => 2;
    }
}
