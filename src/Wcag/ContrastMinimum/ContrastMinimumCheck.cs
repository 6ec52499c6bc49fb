/*
 * Wraps a single child, TextContrastCheck from the ContrastRules namespace, as the WCAG contrast
 * minimum aggregate. It names itself through a looked-up Id and a resource caption.
 */
using AggregateChecks;
using ContrastRules;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ContrastMinimum
{
	internal class ContrastMinimumCheck : AggregateCheck
	{
		public ContrastMinimumCheck()
			: base()
		{
			Add2(new TextContrastCheck());
		}

		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879901301); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ContrastMinimum; }
		}
	}
}
