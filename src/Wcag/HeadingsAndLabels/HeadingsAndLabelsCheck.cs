/*
 * Declares the WCAG headings and labels aggregate, which adds no child checks. Its Id is looked up
 * from a constant key and its Caption is read from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.HeadingsAndLabels
{
	internal class HeadingsAndLabelsCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358875677); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2HeadingsAndLabels; }
		}

		public HeadingsAndLabelsCheck()
			: base()
		{
		}
	}
}
