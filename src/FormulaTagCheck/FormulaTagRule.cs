/*
 * Configures the inherited table-cell scope check for the Grade34 role with the formula messages
 * for a root tag, invalid syntax and inappropriate use, the last warning passed twice.
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.TableCells;
using Roles;

namespace FormulaTagCheck
{
    class FormulaTagRule : TableCellScopeCheck
    {
        public FormulaTagRule()
            : base(RoleName.Grade34, Resources.CheckWarnFormulaTagAsRoot, Resources.CheckFailFormulaTagInvalidSyntax, Resources.CheckWarnFormulaInappropriateUse, Resources.CheckWarnFormulaInappropriateUse)
        {
        }

        public override string Id => TagBaseId + "-2";

        public override string Caption => Resources.CheckCaptionFormulaTag;

        public override uint UAWeight => 2;
    }
}
