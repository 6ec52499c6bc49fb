/*
 * Configures an allowed-role check for H tags by passing roles and resource messages to
 * AllowedRoleCheck, then overriding its id, caption and weight.
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace HTagChecks
{
    /// <summary>
    /// Same allowed-role handling as H1TagRule, for H tags, id suffix "-7".
    /// </summary>
    class CheckHTag : AllowedRoleCheck
    {
        /// <summary>
        /// The same warning resource is passed twice, followed by three grade roles.
        /// </summary>
        public CheckHTag()
            : base(RoleName.Reader, Resources.CheckWarnHTagAsRoot, Resources.CheckFailHTagInvalidSyntax, Resources.CheckWarnHInappropriateUse, Resources.CheckWarnHInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        /// <summary>
        /// TagBaseId plus "-7".
        /// </summary>
        public override string Id => TagBaseId + "-7";

        public override string Caption => Resources.CheckCaptionHTag;

        public override uint UAWeight => 3;
    }
}
