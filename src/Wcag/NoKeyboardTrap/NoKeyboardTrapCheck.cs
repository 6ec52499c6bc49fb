/*
 * Check group whose constructor adds nothing; Id is its class name, and Caption is the WCAG 2
 * no-keyboard-trap resource.
 */
using AggregateChecks;

namespace Wcag.NoKeyboardTrap
{
    internal class NoKeyboardTrapCheck : AggregateCheck
    {
        public override string Id => nameof(NoKeyboardTrapCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2NoKeyboardTrap;

        public NoKeyboardTrapCheck()
        {
        }
    }
}
