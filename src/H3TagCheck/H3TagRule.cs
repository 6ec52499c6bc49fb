/*
 * Configures the allowed-role base check for the Auditor role with the H3 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-3".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H3TagCheck
{
    class H3TagRule : AllowedRoleCheck
    {
        public H3TagRule()
            : base(RoleName.Auditor, Resources.CheckWarnH3TagAsRoot, Resources.CheckFailH3TagInvalidSyntax, Resources.CheckWarnH3InappropriateUse, Resources.CheckWarnH3InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-3";

        public override string Caption => Resources.CheckCaptionH3Tag;

        public override uint UAWeight => 3;
    }
}
