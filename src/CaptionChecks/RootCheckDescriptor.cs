/*
 * Returns a check-set title looked up by a numeric key and a caption from the resources; the
 * constructor builds a PdfRecordCollection from the registry and passes it to ijZ8JcPsmCk.
 */
using OrAxMpAzwlnmUjgXZGo;
using okgb3rAXBXlgOi8Fle2;
using ofcxFtt2MbT3h1qLaLp;
using Localization;
using Assets.Matterhorn.Properties;

namespace CaptionChecks
{
	internal class RootCheckDescriptor : RecordCollection
	{
		public RootCheckDescriptor(CheckRegistry worker)
		{
			ijZ8JcPsmCk(new PdfRecordCollection(worker));
		}

		public override string GetTitle()
		{
			return StringResources.iomkOb79isa(80958);
		}

		public override string GetCaptionText()
		{
			return Resources.CheckSetCaptionRoot;
		}
	}
}
