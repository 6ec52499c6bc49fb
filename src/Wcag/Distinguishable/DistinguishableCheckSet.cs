/*
 * Collects nine WCAG distinguishable children, ranging from UseOfColorCheck to
 * ContentOnHoverOrFocusCheck, into one aggregate. Each child is built in the constructor and
 * registered with one Add2 call, in source order. Id and Caption identify the set.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.AudioControl;
using Wcag.ContentOnHoverOrFocus;
using Wcag.ContrastMinimum;
using Wcag.ImagesOfText;
using Wcag.Reflow;
using Wcag.ResizeText;
using Wcag.TextSpacing;
using Wcag.UseOfColor;
using Wcag.NonTextContrast;

namespace Wcag.Distinguishable
{
	internal class DistinguishableCheckSet : AggregateCheck
	{
		public DistinguishableCheckSet()
			: base()
		{
			// Each child type is imported from its own Wcag.* namespace via the using directives
			// above.
			Add2(new UseOfColorCheck());
			Add2(new AudioControlCheck());
			Add2(new ContrastMinimumCheck());
			Add2(new ResizeTextCheck());
			Add2(new ImagesOfTextCheck());
			Add2(new ReflowCheck());
			Add2(new NonTextContrastCheck());
			Add2(new TextSpacingCheck());
			Add2(new ContentOnHoverOrFocusCheck());
		}

		public override string Id
		{
			// The unary ~ applies before ^, so the bitwise complement of the first literal is
			// XORed with the second, all fixed at compile time.
			get { return ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88809417); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2Distinguishable; }
		}
	}
}
