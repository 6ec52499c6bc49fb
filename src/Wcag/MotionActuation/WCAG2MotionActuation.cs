/*
 * Check group with no child checks; its Id is the class name, and its Caption is the WCAG 2
 * motion-actuation resource.
 */
using AggregateChecks;

namespace Wcag.MotionActuation
{
    internal class WCAG2MotionActuation : AggregateCheck
    {
        public override string Id => nameof(WCAG2MotionActuation);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2MotionActuation;

        public WCAG2MotionActuation()
        {
        }
    }
}
