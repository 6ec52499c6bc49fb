/*
 * Forms the WCAG enough-time aggregate from two children: TimingAdjustableCheck, then
 * PauseStopHideCheck. Both are added in the constructor.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.TimingAdjustable;
using Wcag.PauseStopHide;

namespace Wcag.EnoughTime
{
	internal class EnoughTimeCheck : AggregateCheck
	{
		public EnoughTimeCheck()
			: base()
		{
			Add2(new TimingAdjustableCheck());
			Add2(new PauseStopHideCheck());
		}

		public override string Id
		{
			// Inside unchecked, an overflowing constant sum would wrap instead of being a compile
			// error. The sum is then XORed with the last literal.
			get { return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175059130); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2EnoughTime; }
		}
	}
}
