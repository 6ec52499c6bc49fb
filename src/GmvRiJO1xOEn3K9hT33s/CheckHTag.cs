using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace GmvRiJO1xOEn3K9hT33s
{
    /// <summary>
    /// Same allowed-role handling as H1TagRule, for H tags, id suffix "-7".
    /// </summary>
    class CheckHTag : AllowedRoleCheck
    {
        public override string Id => TagBaseId + "-7";

        public override string Caption => Resources.CheckCaptionHTag;

        public override uint UAWeight => 3;
    }
}
