using Accessibility.Checks.FigureRoles;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: WCAG 2-1-A
    /// Div-Tag
    /// </summary>
    internal class DivTagCheck : RoleMappedCheck
    {
        public DivTagCheck()
            : base(RoleName.Contributor, Properties.Resources.CheckWarnDivTagAsRoot, Properties.Resources.CheckFailDivTagInvalidSyntax, Properties.Resources.CheckWarnDivInappropriateUse, Properties.Resources.CheckWarnDivInappropriateUse)
        {
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_WCAG_2_1_A_DIV-TAG";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption =>  Properties.Resources.CheckCaptionDivTag;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
