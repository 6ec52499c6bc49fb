/*
 * Aggregate check whose constructor adds a single CompatibleCheck through Add2; its Id is the
 * class name and its Caption a resource string.
 */
using AggregateChecks;
using Wcag.Compatible;

namespace Wcag.Robust
{
    internal class RobustCheck : AggregateCheck
    {
        public RobustCheck()
        {
            Add2(new CompatibleCheck());
        }

        public override string Id => nameof(RobustCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Robust;
    }
}
