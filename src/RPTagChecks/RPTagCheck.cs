/*
 * Constrains RoleName.Grade29 elements through TagConstraintRule with the invalid-syntax message.
 * Its builder sets the same Grade26 parent used by the sibling rules.
 */
using TagCheckGroup;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace RPTagChecks
{
	internal class RPTagCheck : TagConstraintRule
	{
        public RPTagCheck()
            : base(RoleName.Grade29, FENREZA.Matterhorn.Properties.Resources.CheckFailRPTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade26))
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805479595);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionRPTag;
		public override uint UAWeight => 2;
    }
}
