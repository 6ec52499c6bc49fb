/*
 * Returns a check-set title looked up by a numeric key and a caption taken from the resources; its
 * constructor leaves the registry argument unused.
 */
using Assets.Matterhorn.Properties;
using okgb3rAXBXlgOi8Fle2;
using OrAxMpAzwlnmUjgXZGo;

namespace CaptionChecks.Suggestion
{
	internal class ErrorSuggestionCheckDescriptor : RecordCollection
	{
		public ErrorSuggestionCheckDescriptor(CheckRegistry worker)
		{
		}

		public override string GetTitle()
		{
			return Localization.StringResources.iomkOb79isa(82120);
		}

		public override string GetCaptionText()
		{
			return Resources.CheckSetCaptionWCAG2ErrorSuggestion;
		}
	}
}
