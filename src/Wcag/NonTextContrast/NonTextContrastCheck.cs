/*
 * Empty check group; nameof gives its Id, and its Caption is the WCAG 2 non-text-contrast resource
 * string.
 */
using AggregateChecks;

namespace Wcag.NonTextContrast
{
    internal class NonTextContrastCheck : AggregateCheck
    {
        public override string Id => nameof(NonTextContrastCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2NonTextContrast;

        public NonTextContrastCheck()
        {
        }
    }
}
