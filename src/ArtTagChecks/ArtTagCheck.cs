using FENREZA.Matterhorn.Properties;

namespace ArtTagChecks;

/// <summary>
/// Checks the use of the "Art" tag.
/// </summary>
internal class ArtTagCheck : Accessibility.Checks.FigureRoles.RoleMappedCheck
{
    /// <summary>
    /// The behaviour comes entirely from RoleMappedCheck. Only identity and weight are set here.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215296);

    public override string Caption => Resources.CheckCaptionArtTag;

    public override uint UAWeight => 2;
}
