/*
 * Configures an allowed-role check for RoleName.Grade08. The base gets a warning for use as root,
 * a syntax failure message, the same inappropriate-use warning in two slots, and the roles
 * Grade15, Grade14 and Grade11. Only identity, caption and weight 2 are set here.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace LTagChecks
{
	internal class LTagCheck : Accessibility.Checks.AllowedRoles.AllowedRoleCheck
	{
		public LTagCheck()
			: base(RoleName.Grade08, Resources.CheckWarnLTagAsRoot, Resources.CheckFailLTagInvalidSyntax, Resources.CheckWarnLInappropriateUse, Resources.CheckWarnLInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
		{
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 629959956);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionLTag;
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
