using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace H1TagCheck
{
    /// <summary>
    /// Allowed-parent rules come from AllowedRoleCheck; only id, caption and weight differ.
    /// </summary>
    class H1TagRule : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-1";

        public override string Caption => Resources.CheckCaptionH1Tag;

        public override uint UAWeight => 3;
    }
}
