/*
 * Configures a table-cell-scope structure check for the role RoleName.Grade33. It passes the base
 * class a root-position warning, an invalid-syntax failure and the same inappropriate-use warning
 * twice. The class itself supplies only the identifier, the caption and the weight.
 */
using Accessibility.Checks.TableCells;
using Roles;

namespace FigureTagChecks
{
    internal class FigureTagCheck : TableCellScopeCheck
    {
        public FigureTagCheck()
            : base(RoleName.Grade33, FENREZA.Matterhorn.Properties.Resources.CheckWarnFigureTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailFigureTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnFigureInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnFigureInappropriateUse)
        {
        }

        public override string Id
        {
            get
            {
                // The identifier is fetched from the string lookup using a key computed from the
                // two constants.
                return ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028538470);
            }
        }

        public override string Caption
        {
            get
            {
                return FENREZA.Matterhorn.Properties.Resources.CheckCaptionFigureTag;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2;
            }
        }
    }
}
