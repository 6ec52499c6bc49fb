/*
 * Check group with no children: the class name is its Id and the WCAG 2 keyboard resource gives
 * its Caption.
 */
using AggregateChecks;

namespace Wcag.Keyboard
{
    internal class KEYBOARD : AggregateCheck
    {
        public override string Id => nameof(KEYBOARD);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Keyboard;

        public KEYBOARD()
        {
        }
    }
}
