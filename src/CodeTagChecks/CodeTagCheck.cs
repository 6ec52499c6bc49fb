/*
 * Checks elements of one role by passing that role and four report messages to the table-cell
 * scope base check; every behaviour comes from the base class.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace CodeTagChecks;

/// <summary>
/// Checks the use of the "Code" tag.
/// </summary>
internal class CodeTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
{
    /// <summary>
    /// The same inappropriate-use warning fills both of the last two message slots, so either slot
    /// reports identical text.
    /// </summary>
    public CodeTagCheck()
        : base(RoleName.Grade23, Resources.CheckWarnCodeTagAsRoot, Resources.CheckFailCodeTagInvalidSyntax, Resources.CheckWarnCodeInappropriateUse, Resources.CheckWarnCodeInappropriateUse)
    {
    }

    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215572);

    public override string Caption => Resources.CheckCaptionCodeTag;

    public override uint UAWeight => 2;
}
