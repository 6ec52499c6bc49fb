/*
 * Aggregate check with an empty constructor, so it holds no sub-checks; it gives only a class-name
 * Id and a resource Caption.
 */
using AggregateChecks;

namespace Wcag.SensoryCharacteristics
{
    internal class SensoryCharacteristicsCheck : AggregateCheck
    {
        public override string Id => nameof(SensoryCharacteristicsCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2SensoryCharacteristics;

        public SensoryCharacteristicsCheck()
        {
        }
    }
}
