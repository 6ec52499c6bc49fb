/*
 * Configures a role-mapped check for RoleName.Moderator. It passes the base its as-root warning,
 * invalid-syntax failure and inappropriate-use warning, and leaves all inspection to
 * RoleMappedCheck.
 */
using Accessibility.Checks.FigureRoles;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace SectTagChecks
{
	internal class SectTagCheck : RoleMappedCheck
	{
        /// <summary>
        /// The last two base arguments are the same inappropriate-use message.
        /// </summary>
        public SectTagCheck()
            : base(RoleName.Moderator, FENREZA.Matterhorn.Properties.Resources.CheckWarnSectTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailSectTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnSectInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnSectInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -611931834);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionSectTag;
		public override uint UAWeight => 2;
    }
}
