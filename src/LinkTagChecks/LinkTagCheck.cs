using FENREZA.Matterhorn.Properties;
using Roles;

namespace LinkTagChecks
{
	/// <summary>
	/// Configures a check for role Grade24, passing a warning for use as root, a syntax failure
	/// message and the same inappropriate-use warning twice to the TableCellScopeCheck base.
	/// Identity, caption and weight 2 are supplied by the overrides below.
	/// </summary>
	internal class LinkTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
	{
		public LinkTagCheck()
			: base(RoleName.Grade24, Resources.CheckWarnLinkTagAsRoot, Resources.CheckFailLinkTagInvalidSyntax, Resources.CheckWarnLinkInappropriateUse, Resources.CheckWarnLinkInappropriateUse)
		{
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987853900);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionLinkTag;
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
