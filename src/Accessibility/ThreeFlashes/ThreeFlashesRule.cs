/*
 * An empty rule collection: nothing is added in the constructor and the registry goes unused,
 * leaving just its rule id and caption.
 */
namespace Accessibility.ThreeFlashes
{
    class ThreeFlashesRule : RecordCollection
    {
        public ThreeFlashesRule(CheckRegistry pAc)
        {
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0006";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2ThreeFlashesOrBelowThreshold;
        }
    }
}
