/*
 * Declares the WCAG audio-only and video-only aggregate, which registers no children. It only
 * names itself through a looked-up Id and a resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.AudioOnlyAndVideoOnly
{
	internal class AudioOnlyAndVideoOnlyCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2038010737); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2AudioOnlyAndVideoOnly; }
		}

		public AudioOnlyAndVideoOnlyCheck()
			: base()
		{
		}
	}
}
