/*
 * Aggregate check that nests ReadableCheck, which adds two sub-checks of its own, alongside
 * UnderstandableSubCheckOne and InputAssistanceCheckSet; its Id is the class name and its Caption
 * a resource string.
 */
using AggregateChecks;
using Wcag.Readable;
using Wcag.InputAssistance;

namespace Wcag.Understandable
{
    internal class UnderstandableCheck : AggregateCheck
    {
        public UnderstandableCheck()
        {
            Add2(new ReadableCheck());
            Add2(new UnderstandableSubCheckOne());
            Add2(new InputAssistanceCheckSet());
        }

        public override string Id => nameof(UnderstandableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Understandable;
    }
}
