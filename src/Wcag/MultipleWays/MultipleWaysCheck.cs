/*
 * Empty check group; Id is the class name, and Caption is read from the WCAG 2 multiple-ways
 * resource string.
 */
using AggregateChecks;

namespace Wcag.MultipleWays
{
    internal class MultipleWaysCheck : AggregateCheck
    {
        public override string Id => nameof(MultipleWaysCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2MultipleWays;

        public MultipleWaysCheck()
        {
        }
    }
}
