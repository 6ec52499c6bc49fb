/*
 * Aggregate check that adds no sub-checks in its constructor; only a class-name Id and a resource
 * Caption are defined.
 */
using AggregateChecks;

namespace Wcag.TimingAdjustable
{
    internal class TimingAdjustableCheck : AggregateCheck
    {
        public override string Id => nameof(TimingAdjustableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2TimingAdjustable;

        public TimingAdjustableCheck()
        {
        }
    }
}
