using AggregateChecks;
using Wcag.Adaptable;
using Wcag.Distinguishable;
using Wcag.TextAlternatives;
using Wcag.TimeBasedMedia;

namespace Wcag.Perceivable
{
    /// <summary>
    /// Groups the four guidelines of the Perceivable principle, in the order of their numbers.
    /// </summary>
    internal class PerceivableCheck : AggregateCheck
    {
        public PerceivableCheck()
        {
            Add2(new TextAlternativesCheck());
            Add2(new TimeBasedMediaCheck());
            Add2(new AdaptableCheckSet());
            Add2(new DistinguishableCheckSet());
        }

        public override string Id => nameof(PerceivableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Perceivable;
    }
}
