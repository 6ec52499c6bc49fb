/*
 * Declares the WCAG images of text aggregate, which registers no children. It exposes only its
 * looked-up Id and its resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ImagesOfText
{
	internal class ImagesOfTextCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630111592); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ImagesOfText; }
		}

		public ImagesOfTextCheck()
			: base()
		{
		}
	}
}
