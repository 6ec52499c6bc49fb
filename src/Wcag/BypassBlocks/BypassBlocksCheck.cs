/*
 * Declares the WCAG bypass blocks aggregate with no child checks. It has a lookup-based Id and a
 * resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.BypassBlocks
{
	internal class BypassBlocksCheck : AggregateCheck
	{
		public override string Id
		{
			// << binds tighter than ^, and on int it drops bits shifted past bit 31, so the
			// shifted literal can change sign before the XOR.
			get { return ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673423798); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2BypassBlocks; }
		}

		public BypassBlocksCheck()
			: base()
		{
		}
	}
}
