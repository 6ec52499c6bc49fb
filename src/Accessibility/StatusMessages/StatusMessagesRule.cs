/*
 * Declares a rule collection that holds no child rules, since its constructor ignores the
 * registry; only the id and caption are provided.
 */
namespace Accessibility.StatusMessages
{
    class StatusMessagesRule : RecordCollection
    {
        public StatusMessagesRule(CheckRegistry pAc)
        {
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0005";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2StatusMessages;
        }
    }
}
