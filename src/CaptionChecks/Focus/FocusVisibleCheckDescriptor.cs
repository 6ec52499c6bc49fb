/*
 * Returns a check-set title looked up by a numeric key and a caption taken from the resources; the
 * constructor ignores its registry argument.
 */
using Assets.Matterhorn.Properties;
using okgb3rAXBXlgOi8Fle2;
using OrAxMpAzwlnmUjgXZGo;

namespace CaptionChecks.Focus
{
	internal class FocusVisibleCheckDescriptor : RecordCollection
	{
		public FocusVisibleCheckDescriptor(CheckRegistry worker)
		{
		}

		public override string GetTitle()
		{
			return Localization.StringResources.iomkOb79isa(82230);
		}

		public override string GetCaptionText()
		{
			return Resources.CheckSetCaptionWCAG2FocusVisible;
		}
	}
}
