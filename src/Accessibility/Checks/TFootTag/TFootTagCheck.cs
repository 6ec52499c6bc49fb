/*
 * Checks elements of role Grade18 with a constraint built on a Grade12 parent and reports the
 * invalid-syntax message from Resources. The Id is looked up by key on each read, and the weight
 * is 2.
 */
using FENREZA.Matterhorn.Properties;
using TagCheckGroup;
using Roles;

namespace Accessibility.Checks.TFootTag
{
    internal class TFootTagCheck : TagConstraintRule
    {
        public TFootTagCheck()
            : base(RoleName.Grade18, Resources.CheckFailTFootTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade12))
        {
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197929282); }
        public override string Caption { get => Resources.CheckCaptionTFootTag; }
        public override uint UAWeight { get => 2;}
    }
}
