using FENREZA.Matterhorn.Properties;

namespace LBodyTagChecks
{
	/// <summary>
	/// Configures only identity and weight; the checking logic comes from TagConstraintRule,
	/// reported at weight 2.
	/// </summary>
	internal class LBodyTagCheck : TagCheckGroup.TagConstraintRule
	{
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
