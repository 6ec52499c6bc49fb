/*
 * Sits at the top of the WCAG 2 tree shown here. It adds the four principle-level sets,
 * Perceivable, Operable, Understandable and Robust, through Add2 in that order, and names itself
 * with a looked-up Id and resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.Robust;
using Wcag.Understandable;
using Wcag.Operable;
using Wcag.Perceivable;

namespace Wcag
{
	internal class Wcag2CheckSet : AggregateCheck
	{
		public Wcag2CheckSet()
			: base()
		{
			// Each principle set is imported from its own Wcag.* namespace above.
			Add2(new PerceivableCheck());
			Add2(new OperableCheck());
			Add2(new UnderstandableCheck());
			Add2(new RobustCheck());
		}

		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580488485); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2; }
		}
	}
}
