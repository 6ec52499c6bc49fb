/*
 * Checks elements of one role by passing that role and four report messages to the role-mapped
 * base check, which supplies all behaviour.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace ArtTagChecks;

/// <summary>
/// Checks the use of the "Art" tag.
/// </summary>
internal class ArtTagCheck : Accessibility.Checks.FigureRoles.RoleMappedCheck
{
    /// <summary>
    /// The same inappropriate-use warning fills both of the last two message slots, so either slot
    /// reports identical text.
    /// </summary>
    public ArtTagCheck()
        : base(RoleName.Member, Resources.CheckWarnArtTagAsRoot, Resources.CheckFailArtTagInvalidSyntax, Resources.CheckWarnArtInappropriateUse, Resources.CheckWarnArtInappropriateUse)
    {
    }

    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215296);

    public override string Caption => Resources.CheckCaptionArtTag;

    public override uint UAWeight => 2;
}
