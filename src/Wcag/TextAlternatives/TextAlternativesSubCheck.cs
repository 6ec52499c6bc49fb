/*
 * Check group with no children added; Id is the class name, and Caption is the WCAG 2
 * non-text-content resource.
 */
using AggregateChecks;

namespace Wcag.TextAlternatives
{
    internal class TextAlternativesSubCheck : AggregateCheck
    {
        public override string Id => nameof(TextAlternativesSubCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2NonTextContent;

        public TextAlternativesSubCheck()
        {
        }
    }
}
