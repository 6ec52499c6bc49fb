using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H3TagCheck
{
    /// <summary>
    /// Like H1TagRule, for H3, id suffix "-3".
    /// </summary>
    class H3TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-3";

        public override string Caption => Resources.CheckCaptionH3Tag;

        public override uint UAWeight => 3;
    }
}
