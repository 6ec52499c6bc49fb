using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H2TagCheck
{
    /// <summary>
    /// Like H1TagRule, for H2, id suffix "-2".
    /// </summary>
    class H2TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-2";

        public override string Caption => Resources.CheckCaptionH2Tag;

        public override uint UAWeight => 3;
    }
}
