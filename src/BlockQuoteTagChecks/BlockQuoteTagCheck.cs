using FENREZA.Matterhorn.Properties;
using Roles;

namespace BlockQuoteTagChecks;

/// <summary>
/// Checks the use of the block quote tag, i.e. the "Quote" tag.
/// </summary>
internal class BlockQuoteTagCheck : Accessibility.Checks.FigureRoles.RoleMappedCheck
{
    public BlockQuoteTagCheck()
        : base(RoleName.Grade01, Resources.CheckWarnBlockQuoteTagAsRoot, Resources.CheckFailBlockQuoteTagInvalidSyntax, Resources.CheckWarnBlockQuoteInappropriateUse, Resources.CheckWarnBlockQuoteInappropriateUse)
    {
    }

    /// <summary>
    /// Uses RoleMappedCheck for the checking. Only the ID, caption and weight are declared.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215338);

    public override string Caption => Resources.CheckCaptionBlockQuoteTag;

    public override uint UAWeight => 2;
}
