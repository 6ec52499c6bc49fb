/*
 * Checks elements of role Grade13 against four parent constraints joined with AnyOf: Grade12,
 * Grade16, Grade17 and Grade18. Any other parent reports the invalid-syntax message.
 */
using FENREZA.Matterhorn.Properties;
using TagCheckGroup;
using Roles;

namespace Accessibility.Checks.TRTag
{
    internal class TRTagCheck : TagConstraintRule
    {
        /// <summary>
        /// Grade16 and Grade18 are the roles that the neighbouring checks require to sit under
        /// Grade12, and Grade14 requires a Grade13 parent.
        /// </summary>
        public TRTagCheck()
            : base(RoleName.Grade13, Resources.CheckFailTRTagInvalidSyntax, AnyOf(CreateBuilder().Parent(RoleName.Grade12), CreateBuilder().Parent(RoleName.Grade16), CreateBuilder().Parent(RoleName.Grade17), CreateBuilder().Parent(RoleName.Grade18)))
        {
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114562320); }
        public override string Caption { get => Resources.CheckCaptionTRTag; }
        public override uint UAWeight { get => 2; }

    }
}
