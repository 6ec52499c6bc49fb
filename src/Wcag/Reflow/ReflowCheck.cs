/*
 * Aggregate check that adds no sub-checks; it defines only a class-name Id and a resource Caption.
 */
using AggregateChecks;

namespace Wcag.Reflow
{
    internal class ReflowCheck : AggregateCheck
    {
        public override string Id => nameof(ReflowCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Reflow;

        public ReflowCheck()
        {
        }
    }
}
