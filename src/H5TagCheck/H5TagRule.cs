/*
 * Configures the allowed-role base check for the Operator role with the H5 messages, passing
 * Grade15, Grade14 and Grade11 as further roles; this check's id suffix is "-5".
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace H5TagCheck
{
    class H5TagRule : AllowedRoleCheck
    {
        public H5TagRule()
            : base(RoleName.Operator, Resources.CheckWarnH5TagAsRoot, Resources.CheckFailH5TagInvalidSyntax, Resources.CheckWarnH5InappropriateUse, Resources.CheckWarnH5InappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => TagBaseId + "-5";

        public override string Caption => Resources.CheckCaptionH5Tag;

        public override uint UAWeight => 3;
    }
}
