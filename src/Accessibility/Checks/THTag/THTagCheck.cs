/*
 * Checks elements of role Grade14 with a constraint built on a Grade13 parent and reports the
 * invalid-syntax message from Resources. Id is fetched from StringLookup on every read, and the
 * weight is 2.
 */
using FENREZA.Matterhorn.Properties;
using TagCheckGroup;
using Roles;

namespace Accessibility.Checks.THTag
{
    internal class THTagCheck : TagConstraintRule
    {
        public THTagCheck()
            : base(RoleName.Grade14, Resources.CheckFailTHTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade13))
        {
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453711048); }
        public override string Caption { get => Resources.CheckCaptionTHTag; }
        public override uint UAWeight { get => 2; }
    }
}
