/*
 * Configures the allowed-role base check for the Manager role with the H4 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-4".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H4TagCheck
{
    class H4TagRule : AllowedRoleCheck
    {
        public H4TagRule()
            : base(RoleName.Manager, Resources.CheckWarnH4TagAsRoot, Resources.CheckFailH4TagInvalidSyntax, Resources.CheckWarnH4InappropriateUse, Resources.CheckWarnH4InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-4";

        public override string Caption => Resources.CheckCaptionH4Tag;

        public override uint UAWeight => 3;
    }
}
