/*
 * Declares the WCAG consistent navigation aggregate, which adds no children. It only exposes a
 * looked-up Id and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ConsistentNavigation
{
	internal class ConsistentNavigationCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453587936); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ConsistentNavigation; }
		}

		public ConsistentNavigationCheck()
			: base()
		{
		}
	}
}
