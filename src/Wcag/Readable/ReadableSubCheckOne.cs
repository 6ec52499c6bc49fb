/*
 * Empty check group; Id is its class name, and Caption is the WCAG 2 language-of-page resource
 * string.
 */
using AggregateChecks;

namespace Wcag.Readable
{
    internal class ReadableSubCheckOne : AggregateCheck
    {
        public override string Id => nameof(ReadableSubCheckOne);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2LanguageOfPage;

        public ReadableSubCheckOne()
        {
        }
    }
}
