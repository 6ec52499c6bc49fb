/*
 * Makes the WCAG focus order aggregate hold a single child, PagesWithAnnotsTabOrderCheck, taken
 * from the PdfAccessibility.PageTabOrder namespace. Id and Caption name the set.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using PdfAccessibility.PageTabOrder;

namespace Wcag.FocusOrder
{
	internal class FocusOrderCheck : AggregateCheck
	{
		public FocusOrderCheck()
			: base()
		{
			Add2(new PagesWithAnnotsTabOrderCheck());
		}

		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381170640); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2FocusOrder; }
		}
	}
}
