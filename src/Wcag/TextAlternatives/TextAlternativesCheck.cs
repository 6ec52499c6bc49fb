/*
 * Aggregate check whose constructor adds one TextAlternativesSubCheck via Add2; its Id is the
 * class name and its Caption a resource string.
 */
using AggregateChecks;

namespace Wcag.TextAlternatives
{
    internal class TextAlternativesCheck : AggregateCheck
    {
        public TextAlternativesCheck()
        {
            Add2(new TextAlternativesSubCheck());
        }

        public override string Id => nameof(TextAlternativesCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2TextAlternatives;
    }
}
