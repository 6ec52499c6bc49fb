/*
 * Declares the WCAG consistent identification aggregate with no child checks. Its Id comes from a
 * three-way XOR key passed to GetMessage.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.ConsistentIdentification
{
	internal class ConsistentIdentificationCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886026531); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2ConsistentIdentification; }
		}

		public ConsistentIdentificationCheck()
			: base()
		{
		}
	}
}
