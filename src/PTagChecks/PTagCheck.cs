/*
 * Configures an allowed-role check for the RoleName.Grade07 role. It hands the AllowedRoleCheck
 * base its as-root warning, invalid-syntax failure and inappropriate-use warning, plus the roles
 * Grade15, Grade14 and Grade11. The base class does all the element inspection.
 */
using Accessibility.Checks.AllowedRoles;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace PTagChecks
{
	internal class PTagCheck : AllowedRoleCheck
    {
        /// <summary>
        /// The fourth and fifth base arguments are the same inappropriate-use message.
        /// </summary>
        public PTagCheck()
            : base(RoleName.Grade07, FENREZA.Matterhorn.Properties.Resources.CheckWarnPTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailPTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnPInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnPInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 629959280);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionPTag;
		public override uint UAWeight => 2;
    }
}
