/*
 * Configures the allowed-role base check for the Administrator role with the H6 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-6".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H6TagCheck
{
    class H6TagRule : AllowedRoleCheck
    {
        public H6TagRule()
            : base(RoleName.Administrator, Resources.CheckWarnH6TagAsRoot, Resources.CheckFailH6TagInvalidSyntax, Resources.CheckWarnH6InappropriateUse, Resources.CheckWarnH6InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-6";

        public override string Caption => Resources.CheckCaptionH6Tag;

        public override uint UAWeight => 3;
    }
}
