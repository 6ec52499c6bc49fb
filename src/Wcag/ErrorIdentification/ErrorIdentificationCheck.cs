/*
 * Declares the WCAG error identification aggregate, which adds no children. It supplies only a
 * looked-up Id and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ErrorIdentification
{
	internal class ErrorIdentificationCheck : AggregateCheck
	{
		public override string Id
		{
			// >> binds tighter than ^, so the first literal is shifted right by one before the
			// XOR.
			get { return ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480955778); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ErrorIdentification; }
		}

		public ErrorIdentificationCheck()
			: base()
		{
		}
	}
}
