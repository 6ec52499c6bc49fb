/*
 * Forms the WCAG input modalities aggregate from four children: POINTER_GESTURES,
 * WCAG2PointerCancellation, LabelInNameCheck and WCAG2MotionActuation. They are added in that
 * order. The Id is looked up by a constant key and the Caption comes from resources.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.LabelInName;
using Wcag.MotionActuation;
using Wcag.PointerCancellation;
using Wcag.PointerGestures;

namespace Wcag.InputModalities
{
	internal class InputModalitiesCheckSet : AggregateCheck
	{
		public InputModalitiesCheckSet()
			: base()
		{
			Add2(new POINTER_GESTURES());
			Add2(new WCAG2PointerCancellation());
			Add2(new LabelInNameCheck());
			Add2(new WCAG2MotionActuation());
		}

		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197746216); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2InputModalities; }
		}
	}
}
