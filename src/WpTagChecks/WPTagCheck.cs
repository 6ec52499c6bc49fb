using FENREZA.Matterhorn;
using TagCheckGroup;
using Properties = FENREZA.Matterhorn.Properties;

namespace WpTagChecks
{
    /// <summary>
    /// Rule logic is inherited from the tag constraint base; this class only names and weights the
    /// check.
    /// </summary>
    internal class WpTagCheck : TagConstraintRule
    {
        public override string Id
        {
            get { return "WPTag"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWPTag; }
        }

        public override uint UAWeight
        {
            get { return 2; }
        }
    }
}
