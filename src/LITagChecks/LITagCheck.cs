/*
 * Declares a tag constraint rule for RoleName.Grade09. The base receives the invalid-syntax
 * failure message and a builder whose Parent is RoleName.Grade08. Id, caption and weight 2 come
 * from the overridden properties.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace LITagChecks
{
	internal class LITagCheck : TagCheckGroup.TagConstraintRule
	{
		public LITagCheck()
			: base(RoleName.Grade09, Resources.CheckFailLITagInvalidSyntax, CreateBuilder().Parent(RoleName.Grade08))
		{
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383242331);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionLITag;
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
