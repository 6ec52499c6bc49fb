/*
 * Check group whose constructor adds nothing; Id is the class name, and Caption is the WCAG 2
 * pointer-gestures resource.
 */
using AggregateChecks;

namespace Wcag.PointerGestures
{
    internal class POINTER_GESTURES : AggregateCheck
    {
        public override string Id => nameof(POINTER_GESTURES);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2PointerGestures;

        public POINTER_GESTURES()
        {
        }
    }
}
