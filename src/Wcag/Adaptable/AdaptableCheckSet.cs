/*
 * Groups five WCAG adaptable checks into one aggregate. The constructor builds each child and
 * passes it to Add2 in the order written. The Id and Caption getters give the set its lookup text
 * and display name.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.IdentifyInputPurpose;
using Wcag.InfoAndRelationships;
using Wcag.SensoryCharacteristics;
using Wcag.MeaningfulSequence;
using Wcag.Orientation;

namespace Wcag.Adaptable
{
	internal class AdaptableCheckSet : AggregateCheck
	{
		public AdaptableCheckSet()
			: base()
		{
			Add2(new InfoAndRelationshipsCheckSet());
			Add2(new MEANINGFUL_SEQUENCE());
			Add2(new SensoryCharacteristicsCheck());
			Add2(new ORIENTATION());
			Add2(new IdentifyInputPurposeCheck());
		}

		public override string Id
		{
			// Id is not cached: each read calls GetMessage with a constant integer key that is
			// folded at compile time.
			get { return ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858881041); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2Adaptable; }
		}
	}
}
