/*
 * Check group with nothing added in its constructor; Id is the class name, and Caption is the WCAG
 * 2 meaningful-sequence resource.
 */
using AggregateChecks;

namespace Wcag.MeaningfulSequence
{
    internal class MEANINGFUL_SEQUENCE : AggregateCheck
    {
        public override string Id => nameof(MEANINGFUL_SEQUENCE);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2MeaningfulSequence;

        public MEANINGFUL_SEQUENCE()
        {
        }
    }
}
