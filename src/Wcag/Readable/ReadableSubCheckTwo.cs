/*
 * Empty check group; Id is its class name, and Caption is the WCAG 2 language-of-parts resource
 * string.
 */
using AggregateChecks;

namespace Wcag.Readable
{
    internal class ReadableSubCheckTwo : AggregateCheck
    {
        public override string Id => nameof(ReadableSubCheckTwo);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2LanguageOfParts;

        public ReadableSubCheckTwo()
        {
        }
    }
}
