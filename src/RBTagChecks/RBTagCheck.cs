/*
 * Constrains RoleName.Grade27 elements through TagConstraintRule, reporting the invalid-syntax
 * message. The builder configures RoleName.Grade26 as the parent.
 */
using TagCheckGroup;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace RBTagChecks
{
	internal class RBTagCheck : TagConstraintRule
	{
        public RBTagCheck()
            : base(RoleName.Grade27, FENREZA.Matterhorn.Properties.Resources.CheckFailRBTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade26))
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920522482);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionRBTag;
		public override uint UAWeight => 2;
    }
}
