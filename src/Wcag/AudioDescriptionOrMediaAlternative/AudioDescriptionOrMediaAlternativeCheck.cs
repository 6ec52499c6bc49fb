/*
 * Declares an aggregate for WCAG audio description or media alternative (prerecorded) that adds no
 * children. It supplies only an Id from a constant lookup key and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.AudioDescriptionOrMediaAlternative
{
	internal class AudioDescriptionOrMediaAlternativeCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410661033); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2AudioDescriptionOrMediaAlternativePrerecorded; }
		}

		public AudioDescriptionOrMediaAlternativeCheck()
			: base()
		{
		}
	}
}
