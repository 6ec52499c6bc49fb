/*
 * Aggregate check with no sub-checks of its own, nested as the only child of
 * SeizuresAndPhysicalReactionsCheck; it supplies an Id and a Caption.
 */
using AggregateChecks;

namespace Wcag.ThreeFlashes
{
    internal class ThreeFlashesCheck : AggregateCheck
    {
        public override string Id => nameof(ThreeFlashesCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2ThreeFlashesOrBelowThreshold;

        public ThreeFlashesCheck()
        {
        }
    }
}
