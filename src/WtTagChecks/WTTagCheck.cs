/*
 * Sets up a TagConstraintRule for the Grade31 role whose builder names Grade30 as the parent role.
 * The WT invalid-syntax message is the failure text passed to the base, and the check weighs 2.
 */
using FENREZA.Matterhorn;
using TagCheckGroup;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;

namespace WtTagChecks
{
    internal class WtTagCheck : TagConstraintRule
    {
        public WtTagCheck()
            : base(RoleName.Grade31, Properties.Resources.CheckFailWTTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade30))
        {
        }

        public override string Id
        {
            get { return "WTTag"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWTTag; }
        }

        public override uint UAWeight
        {
            get { return 2; }
        }
    }
}
