/*
 * Configures the allowed-role base check for the Grade05 role with the index messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-8".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace IndexTagCheck
{
    class IndexTagRule : AllowedRoleCheck
    {
        public IndexTagRule()
            : base(RoleName.Grade05, Resources.CheckWarnIndexTagAsRoot, Resources.CheckFailIndexTagInvalidSyntax, Resources.CheckWarnIndexInappropriateUse, Resources.CheckWarnIndexInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-8";

        public override string Caption => Resources.CheckCaptionIndexTag;

        public override uint UAWeight => 2;
    }
}
