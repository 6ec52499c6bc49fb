using TagRoleChecks;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: WCAG 2-1-A
    /// Figure has alt text
    /// </summary>
    internal class FigureAltTextCheck : TagRoleCheck
    {
        public FigureAltTextCheck()
            : base(RoleName.Grade33)
        {
        }

        /// <summary>
        /// An ActualText that is present but empty still passes, whereas the Title must be
        /// non-empty. A null Title and an empty Title are treated alike.
        /// </summary>
        protected override void ReportElement(TaggedElement structureElement)
        {
            // If neither an actual text nor an alternative description is provided
            if (structureElement.ActualText == null && string.IsNullOrEmpty(structureElement.Title))
                FailOnStructureElement(structureElement, Properties.Resources.CheckFailFigureWithNoAltText);
            else
                IncrementPassed();
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_WCAG_2_1_A_FIGURE_ALTERTNATE";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionFigureHasAltText;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
