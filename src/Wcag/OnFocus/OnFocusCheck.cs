/*
 * Check group with no child checks; Id is the class name, and Caption is the WCAG 2 on-focus
 * resource.
 */
using AggregateChecks;

namespace Wcag.OnFocus
{
    internal class OnFocusCheck : AggregateCheck
    {
        public override string Id => nameof(OnFocusCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2OnFocus;

        public OnFocusCheck()
        {
        }
    }
}
