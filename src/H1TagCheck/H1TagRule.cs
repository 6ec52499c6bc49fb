/*
 * Configures the allowed-role base check for the Writer role with the H1 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-1".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H1TagCheck
{
    class H1TagRule : AllowedRoleCheck
    {
        public H1TagRule()
            : base(RoleName.Writer, Resources.CheckWarnH1TagAsRoot, Resources.CheckFailH1TagInvalidSyntax, Resources.CheckWarnH1InappropriateUse, Resources.CheckWarnH1InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-1";

        public override string Caption => Resources.CheckCaptionH1Tag;

        public override uint UAWeight => 3;
    }
}
