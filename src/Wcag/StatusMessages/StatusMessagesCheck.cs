/*
 * Aggregate check that adds no sub-checks in its constructor; only a class-name Id and a resource
 * Caption are defined.
 */
using AggregateChecks;

namespace Wcag.StatusMessages
{
    internal class StatusMessagesCheck : AggregateCheck
    {
        public override string Id => nameof(StatusMessagesCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2StatusMessages;

        public StatusMessagesCheck()
        {
        }
    }
}
