using FENREZA.Matterhorn.Properties;

namespace AnnotationsInAnnotTagChecks;

/// <summary>
/// Verifies that annotations are tagged with an "Annot" tag.
/// </summary>
internal class AnnotationsInAnnotTagCheck : AnnotationTypeChecks.AnnotationTypeCheckBase
{
    /// <summary>
    /// Builds on AnnotationTypeCheckBase, so the role and type arguments it receives decide what
    /// passes.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215230);

    public override string Caption => Resources.CheckCaptionAnnotationsInAnnotTag;

    public override uint UAWeight => 2;
}
