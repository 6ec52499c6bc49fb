/*
 * Declares the WCAG error suggestion aggregate, which registers no children. Its Id comes from an
 * unchecked constant sum used as a lookup key.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ErrorSuggestion
{
	internal class ErrorSuggestionCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195513185); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ErrorSuggestion; }
		}

		public ErrorSuggestionCheck()
			: base()
		{
		}
	}
}
