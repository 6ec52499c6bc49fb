/*
 * Sets up a TagConstraintRule for the Grade32 role whose builder names Grade30 as the parent role.
 * The WP invalid-syntax message is the failure text passed to the base, and the check weighs 2.
 */
using FENREZA.Matterhorn;
using TagCheckGroup;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;

namespace WpTagChecks
{
    internal class WpTagCheck : TagConstraintRule
    {
        public WpTagCheck()
            : base(RoleName.Grade32, Properties.Resources.CheckFailWPTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade30))
        {
        }

        public override string Id
        {
            get { return "WPTag"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWPTag; }
        }

        public override uint UAWeight
        {
            get { return 2; }
        }
    }
}
