/*
 * Empty check group; Id is its class name, and Caption is the WCAG 2 pause-stop-hide resource
 * string.
 */
using AggregateChecks;

namespace Wcag.PauseStopHide
{
    internal class PauseStopHideCheck : AggregateCheck
    {
        public override string Id => nameof(PauseStopHideCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2PauseStopHide;

        public PauseStopHideCheck()
        {
        }
    }
}
