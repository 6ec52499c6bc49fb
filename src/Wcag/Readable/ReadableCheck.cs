/*
 * Aggregate check whose constructor registers two sub-checks via Add2; its Id is the class name
 * and its Caption a resource string.
 */
using AggregateChecks;

namespace Wcag.Readable
{
    internal class ReadableCheck : AggregateCheck
    {
        public ReadableCheck()
        {
            Add2(new ReadableSubCheckOne());
            Add2(new ReadableSubCheckTwo());
        }

        public override string Id => nameof(ReadableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Readable;
    }
}
