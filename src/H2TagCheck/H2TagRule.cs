/*
 * Configures the allowed-role base check for the Editor role with the H2 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-2".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H2TagCheck
{
    class H2TagRule : AllowedRoleCheck
    {
        public H2TagRule()
            : base(RoleName.Editor, Resources.CheckWarnH2TagAsRoot, Resources.CheckFailH2TagInvalidSyntax, Resources.CheckWarnH2InappropriateUse, Resources.CheckWarnH2InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-2";

        public override string Caption => Resources.CheckCaptionH2Tag;

        public override uint UAWeight => 3;
    }
}
