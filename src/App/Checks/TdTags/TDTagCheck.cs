/*
 * Configures the TagConstraintRule base with RoleName.Grade15, the CheckFailTDTagInvalidSyntax
 * message, and a builder constraint of Parent(RoleName.Grade13).
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace App.Checks.TdTags
{
    internal class TDTagCheck : TagCheckGroup.TagConstraintRule
    {
        public TDTagCheck()
            : base(RoleName.Grade15, Resources.CheckFailTDTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade13))
        {
        }

        public override string Id => "09-005";
        public override string Caption => Resources.CheckCaptionTDTag;
        public override uint UAWeight => 2;
    }
}
