using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H6TagCheck
{
    /// <summary>
    /// Like H1TagRule, for H6, id suffix "-6".
    /// </summary>
    class H6TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-6";

        public override string Caption => Resources.CheckCaptionH6Tag;

        public override uint UAWeight => 3;
    }
}
