/*
 * Checks elements of role Grade16 against a constraint built on a Grade12 parent, the same parent
 * rule the Grade18 check uses. Id, caption and the weight of 2 are fixed for the type.
 */
using FENREZA.Matterhorn.Properties;
using TagCheckGroup;
using Roles;

namespace Accessibility.Checks.THeadTag
{
    internal class THeadTagCheck : TagConstraintRule
    {
        public THeadTagCheck()
            : base(RoleName.Grade16, Resources.CheckFailTHeadTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade12))
        {
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372994164); }
        public override string Caption { get => Resources.CheckCaptionTHeadTag; }
        public override uint UAWeight { get => 2; }
    }
}
