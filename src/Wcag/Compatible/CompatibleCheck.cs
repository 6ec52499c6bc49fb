/*
 * Bundles three WCAG compatibility children: PARSING, NAME and StatusMessagesCheck. Each is added
 * through Add2. Its Id and Caption come from a string lookup and from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.StatusMessages;
using Wcag.NameRoleValue;
using Wcag.Parsing;

namespace Wcag.Compatible
{
	internal class CompatibleCheck : AggregateCheck
	{
		public CompatibleCheck()
			: base()
		{
			// The children are added in this fixed sequence, one Add2 call each.
			Add2(new PARSING());
			Add2(new NAME());
			Add2(new StatusMessagesCheck());
		}

		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171803844); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2Compatible; }
		}
	}
}
