/*
 * Declares the WCAG prerecorded audio description aggregate with an empty constructor, so it adds
 * no child checks. Its Id comes from GetMessage and its Caption from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.AudioDescriptionPrerecorded
{
	internal class AudioDescriptionPrerecordedCheck : AggregateCheck
	{
		public override string Id
		{
			// The key is a three-literal XOR that is fixed at compile time.
			get { return ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136086924); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2AudioDescriptionPrerecorded; }
		}

		public AudioDescriptionPrerecordedCheck()
			: base()
		{
		}
	}
}
