/*
 * Configures the inherited table-cell scope check for the Grade35 role with the form messages for
 * a root tag, invalid syntax and inappropriate use, the last warning passed twice.
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.TableCells;
using Roles;

namespace FormTagCheck
{
    internal class FormTagRule : TableCellScopeCheck
    {
        public FormTagRule()
            : base(RoleName.Grade35, Resources.CheckWarnFormTagAsRoot, Resources.CheckFailFormTagInvalidSyntax, Resources.CheckWarnFormInappropriateUse, Resources.CheckWarnFormInappropriateUse)
        {
        }

        public override string Id => TagBaseId + "-1";

        public override string Caption => Resources.CheckCaptionFormTag;

        public override uint UAWeight => 2;
    }
}
