/*
 * Returns a check-set title looked up by a numeric key and a caption taken from the resources; the
 * constructor does not use its registry argument.
 */
using Assets.Matterhorn.Properties;
using okgb3rAXBXlgOi8Fle2;
using OrAxMpAzwlnmUjgXZGo;

namespace CaptionChecks.Prevention
{
	internal class ErrorPreventionCheckDescriptor : RecordCollection
	{
		public ErrorPreventionCheckDescriptor(CheckRegistry worker)
		{
		}

		public override string GetTitle()
		{
			return Localization.StringResources.iomkOb79isa(82024);
		}

		public override string GetCaptionText()
		{
			return Resources.CheckSetCaptionWCAG2ErrorPreventionLegalFinancialData;
		}
	}
}
