/*
 * Declares the WCAG audio control aggregate with no child checks. Only its looked-up Id and its
 * resource caption are defined.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.AudioControl
{
	internal class AudioControlCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596820458); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2AudioControl; }
		}

		public AudioControlCheck()
			: base()
		{
		}
	}
}
