using FENREZA.Matterhorn;
using TagRoleChecks;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Figure has bounding box
    /// </summary>
    internal class FigureBBoxCheck : TagRoleCheck
    {
        public FigureBBoxCheck()
            : base(RoleName.Grade33, RoleName.Grade34, RoleName.Grade35)
        {
        }

        /// <summary>
        /// Elements that carry an ActualText are skipped entirely and count neither as passed nor
        /// failed.
        /// </summary>
        protected override void ReportElement(TaggedElement structureElement)
        {
            // When the ActualText is null, an element that is not a figure counts as passed. A
            // figure fails when Owner, Layout or the bounding box is null, because the
            // null-conditional chain then yields null.
            if (structureElement.ActualText != null)
                return;

            // If the structure element is no figure or its layout provides a bounding box
            if (!TagUtilsWrapper.IsFigure(structureElement) || structureElement.Owner?.Layout?.GetBorder() != null)
                IncrementPassed();
            else
                FailOnStructureElement(structureElement, Properties.Resources.CheckFailFigureHasBBox);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_WCAG_2_1_A_FIGURE_HAS_byte[].CS";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionFigureHasBBox;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
