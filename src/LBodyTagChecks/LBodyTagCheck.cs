/*
 * Declares a tag constraint rule for RoleName.Grade11. The base receives the invalid-syntax
 * failure message and a builder whose Parent is RoleName.Grade09. Id, caption and weight 2 come
 * from the overridden properties.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace LBodyTagChecks
{
	internal class LBodyTagCheck : TagCheckGroup.TagConstraintRule
	{
		public LBodyTagCheck()
			: base(RoleName.Grade11, Resources.CheckFailLBodyTagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade09))
		{
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693123086);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionLBodyTag;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 2u;
			}
		}
	}
}
