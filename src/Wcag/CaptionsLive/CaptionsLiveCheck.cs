/*
 * Declares the WCAG live captions aggregate, which adds no children. Its Id is looked up by a
 * constant key and its Caption is read from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.CaptionsLive
{
	internal class CaptionsLiveCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703049641); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2CaptionsLive; }
		}

		public CaptionsLiveCheck()
			: base()
		{
		}
	}
}
