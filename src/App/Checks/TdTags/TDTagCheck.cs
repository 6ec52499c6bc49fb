using FENREZA.Matterhorn.Properties;

namespace App.Checks.TdTags
{
    /// <summary>
    /// All the logic is inherited from the tag constraint rule, and only the check identity is set
    /// here.
    /// </summary>
    internal class TDTagCheck : TagCheckGroup.TagConstraintRule
    {
        public override string Id => "09-005";
        public override string Caption => Resources.CheckCaptionTDTag;
        public override uint UAWeight => 2;
    }
}
