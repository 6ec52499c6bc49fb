/*
 * Check group with no children added; Id is the class name, and Caption is the WCAG 2 on-input
 * resource.
 */
using AggregateChecks;

namespace Wcag.OnInput
{
    internal class OnInputCheck : AggregateCheck
    {
        public override string Id => nameof(OnInputCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2OnInput;

        public OnInputCheck()
        {
        }
    }
}
