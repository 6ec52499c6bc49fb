using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace IndexTagCheck
{
    /// <summary>
    /// Allowed-role handling for index tags, id suffix "-8", weight 2.
    /// </summary>
    class IndexTagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-8";

        public override string Caption => Resources.CheckCaptionIndexTag;

        public override uint UAWeight => 2;
    }
}
