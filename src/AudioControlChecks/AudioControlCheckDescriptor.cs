/*
 * Returns a check-set title looked up by a numeric key and a caption taken from the resources; the
 * constructor ignores its registry argument.
 */
using Assets.Matterhorn.Properties;
using okgb3rAXBXlgOi8Fle2;
using OrAxMpAzwlnmUjgXZGo;
using Localization;

namespace AudioControlChecks
{
	internal class AudioControlCheckDescriptor : RecordCollection
	{
		public AudioControlCheckDescriptor(CheckRegistry worker)
		{
		}

		public override string GetTitle()
		{
			return StringResources.iomkOb79isa(81090);
		}

		public override string GetCaptionText()
		{
			return Resources.CheckSetCaptionWCAG2AudioControl;
		}
	}
}
