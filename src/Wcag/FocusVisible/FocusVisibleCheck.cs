/*
 * Declares the WCAG focus visible aggregate with an empty constructor and no children. It only
 * gives a looked-up Id and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.FocusVisible
{
	internal class FocusVisibleCheck : AggregateCheck
	{
		public override string Id
		{
			// The shift runs before the XOR; shifting an int left can push bits out and flip the
			// sign.
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474289014); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2FocusVisible; }
		}

		public FocusVisibleCheck()
			: base()
		{
		}
	}
}
