/*
 * Check group with no child checks; its Id is the class name, and its Caption is read from the
 * WCAG 2 pointer-cancellation resource.
 */
using AggregateChecks;

namespace Wcag.PointerCancellation
{
    internal class WCAG2PointerCancellation : AggregateCheck
    {
        public override string Id => nameof(WCAG2PointerCancellation);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2PointerCancellation;

        public WCAG2PointerCancellation()
        {
        }
    }
}
