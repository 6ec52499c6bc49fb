/*
 * Constrains RoleName.Grade28 elements through TagConstraintRule, reporting the invalid-syntax
 * message. The builder configures RoleName.Grade26 as the parent.
 */
using TagCheckGroup;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace RTTagChecks
{
	internal class RTTagCheck : TagConstraintRule
	{
        public RTTagCheck()
            : base(RoleName.Grade28, FENREZA.Matterhorn.Properties.Resources.CheckFailRTTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade26))
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -801940694);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionRTTag;
		public override uint UAWeight => 2;
    }
}
