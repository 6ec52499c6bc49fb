/*
 * Declares an empty rule collection: the constructor ignores the registry and adds no child rules,
 * so only the id and caption are supplied.
 */
namespace Accessibility.MeaningfulSequence
{
    class MeaningfulSequenceRule : RecordCollection
    {
        public MeaningfulSequenceRule(CheckRegistry pAc)
        {
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0001";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2MeaningfulSequence;
        }
    }
}
