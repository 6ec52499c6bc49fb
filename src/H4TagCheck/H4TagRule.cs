using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H4TagCheck
{
    /// <summary>
    /// Like H1TagRule, for H4, id suffix "-4".
    /// </summary>
    class H4TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-4";

        public override string Caption => Resources.CheckCaptionH4Tag;

        public override uint UAWeight => 3;
    }
}
