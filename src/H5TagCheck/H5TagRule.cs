using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H5TagCheck
{
    /// <summary>
    /// Like H1TagRule, for H5, id suffix "-5".
    /// </summary>
    class H5TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-5";

        public override string Caption => Resources.CheckCaptionH5Tag;

        public override uint UAWeight => 3;
    }
}
