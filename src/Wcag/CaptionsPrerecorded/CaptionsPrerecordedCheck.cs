/*
 * Declares the WCAG prerecorded captions aggregate with an empty constructor and no child checks.
 * Its Id comes from GetMessage and its Caption from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.CaptionsPrerecorded
{
	internal class CaptionsPrerecordedCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036326520); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2CaptionsPrerecorded; }
		}

		public CaptionsPrerecordedCheck()
			: base()
		{
		}
	}
}
