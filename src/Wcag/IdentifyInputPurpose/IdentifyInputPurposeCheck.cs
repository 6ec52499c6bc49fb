/*
 * Declares the WCAG identify input purpose aggregate with no children. It supplies an Id from a
 * lookup key and a caption from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.IdentifyInputPurpose
{
	internal class IdentifyInputPurposeCheck : AggregateCheck
	{
		public override string Id
		{
			// >> on a negative int is an arithmetic shift, so the sign bit is kept before the XOR.
			get { return ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43188934); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2IdentifyInputPurpose; }
		}

		public IdentifyInputPurposeCheck()
			: base()
		{
		}
	}
}
