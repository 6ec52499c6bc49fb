using FENREZA.Matterhorn.Properties;

namespace BibEntryTagChecks;

/// <summary>
/// Checks the use of the "BibEntry" tag in the structure tree.
/// </summary>
internal class BibEntryTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
{
    /// <summary>
    /// Inherits all checking from TableCellScopeCheck. Only the ID, caption and weight differ.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215312);

    public override string Caption => Resources.CheckCaptionBibEntryTag;

    public override uint UAWeight => 2;
}
