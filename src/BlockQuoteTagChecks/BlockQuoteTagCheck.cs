using FENREZA.Matterhorn.Properties;

namespace BlockQuoteTagChecks;

/// <summary>
/// Checks the use of the block quote tag, i.e. the "Quote" tag.
/// </summary>
internal class BlockQuoteTagCheck : Accessibility.Checks.FigureRoles.RoleMappedCheck
{
    /// <summary>
    /// Uses RoleMappedCheck for the checking. Only the ID, caption and weight are declared.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215338);

    public override string Caption => Resources.CheckCaptionBlockQuoteTag;

    public override uint UAWeight => 2;
}
