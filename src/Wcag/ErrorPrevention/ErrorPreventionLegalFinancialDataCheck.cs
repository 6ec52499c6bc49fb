/*
 * Declares the WCAG error prevention (legal, financial, data) aggregate with no child checks. It
 * has a lookup-based Id and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ErrorPrevention
{
	internal class ErrorPreventionLegalFinancialDataCheck : AggregateCheck
	{
		public override string Id
		{
			// ~ is applied to the negative literal first, then the result is XORed.
			get { return ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701503876); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ErrorPreventionLegalFinancialData; }
		}

		public ErrorPreventionLegalFinancialDataCheck()
			: base()
		{
		}
	}
}
