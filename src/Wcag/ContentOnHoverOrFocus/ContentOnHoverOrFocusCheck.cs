/*
 * Declares the WCAG content-on-hover-or-focus aggregate with an empty constructor, so it has no
 * child checks. Its Id and Caption come from lookup and resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ContentOnHoverOrFocus
{
	internal class ContentOnHoverOrFocusCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294705579); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ContentOnHoverOrFocus; }
		}

		public ContentOnHoverOrFocusCheck()
			: base()
		{
		}
	}
}
