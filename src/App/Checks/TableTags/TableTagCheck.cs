/*
 * Configures the AllowedRoleCheck base with RoleName.Grade12, its message resources and the roles
 * Grade15, Grade14 and Grade11. The same warning resource fills two of the arguments.
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;
using Roles;

namespace App.Checks.TableTags
{
    internal class TableTagCheck : AllowedRoleCheck
    {
        public TableTagCheck()
            : base(RoleName.Grade12, Resources.CheckWarnTableTagAsRoot, Resources.CheckFailTableTagInvalidSyntax, Resources.CheckWarnTableInappropriateUse, Resources.CheckWarnTableInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => "09-001";
        public override string Caption => Resources.CheckCaptionTableTag;
        public override uint UAWeight => 2;
    }
}
