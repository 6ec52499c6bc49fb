using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.AllowedRoles;

namespace App.Checks.TableTags
{
    /// <summary>
    /// Every check rule comes from the allowed-role base class; this class only supplies its id,
    /// caption and weight.
    /// </summary>
    internal class TableTagCheck : AllowedRoleCheck
    {
        public override string Id => "09-001";
        public override string Caption => Resources.CheckCaptionTableTag;
        public override uint UAWeight => 2;
    }
}
