using FENREZA.Matterhorn.Properties;
using Roles;

namespace BibEntryTagChecks;

/// <summary>
/// Checks the use of the "BibEntry" tag in the structure tree.
/// </summary>
internal class BibEntryTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
{
    public BibEntryTagCheck()
        : base(RoleName.Grade22, Resources.CheckWarnBibEntryTagAsRoot, Resources.CheckFailBibEntryTagInvalidSyntax, Resources.CheckWarnBibEntryInappropriateUse, Resources.CheckWarnBibEntryInappropriateUse)
    {
    }

    /// <summary>
    /// Inherits all checking from TableCellScopeCheck. Only the ID, caption and weight differ.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215312);

    public override string Caption => Resources.CheckCaptionBibEntryTag;

    public override uint UAWeight => 2;
}
