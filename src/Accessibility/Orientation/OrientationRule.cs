/*
 * An empty rule collection whose constructor adds no child rules and ignores the registry; it
 * supplies just an id and caption.
 */
namespace Accessibility.Orientation
{
    class OrientationRule : RecordCollection
    {
        public OrientationRule(CheckRegistry pAc)
        {
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0004";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Orientation;
        }
    }
}
