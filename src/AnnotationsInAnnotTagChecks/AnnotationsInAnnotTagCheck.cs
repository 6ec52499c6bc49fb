using FENREZA.Matterhorn.Properties;
using AnnotationKinds;
using Roles;

namespace AnnotationsInAnnotTagChecks;

/// <summary>
/// Verifies that annotations are tagged with an "Annot" tag.
/// </summary>
internal class AnnotationsInAnnotTagCheck : AnnotationTypeChecks.AnnotationTypeCheckBase
{
    /// <summary>
    /// Links, widgets, printer marks and trap networks have checks of their own, and pop-ups are
    /// not tagged.
    /// </summary>
    public AnnotationsInAnnotTagCheck()
        : base(Resources.CheckFailAnnotationsInAnnotTag, Resources.CheckFailAnnotationsInAnnotTag2, RoleName.Grade25,
            ExcludeTypes(AnnotationSubtype.Link, AnnotationSubtype.Widget, AnnotationSubtype.PrinterMark, AnnotationSubtype.TrapNet, AnnotationSubtype.Popup))
    {
    }

    /// <summary>
    /// Builds on AnnotationTypeCheckBase, so the role and type arguments it receives decide what
    /// passes.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215230);

    public override string Caption => Resources.CheckCaptionAnnotationsInAnnotTag;

    public override uint UAWeight => 2;
}
