using System;
using FENREZA.Matterhorn.Properties;
using AnnotationKinds;
using Annotations.Core;
using Tagging;

namespace AnnotationAltTextChecks;

/// <summary>
/// Verifies that visible annotations without a Contents entry have an alternate
/// description or an actual text on their structure element.
/// </summary>
/// <remarks>
/// Popup, Widget, PrinterMark and TrapNet annotations are not checked.
/// </remarks>
internal class AnnotationAltTextCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// Called after an annotation has been parsed.
    /// </summary>
    /// <param name="annotation">The annotation being parsed.</param>
    public override void OnAnnotation(AnnotationBase annotation)
    {
        // Hidden annotations, annotations outside the crop box, and those with their own Contents
        // text are skipped. Popup, Widget, PrinterMark and TrapNet are skipped too.
        if (annotation.IsHidden() || !UtilFunctions.IntersectsCropBox(annotation.GetRect(), CurrentPage.CropBox) ||
            annotation.Contents != null ||
            annotation.Type == AnnotationSubtype.Popup || annotation.Type == AnnotationSubtype.Widget ||
            annotation.Type == AnnotationSubtype.PrinterMark || annotation.Type == AnnotationSubtype.TrapNet) {
            return;
        }
        // May return null when the annotation has no structure element. That case falls through to
        // the failure below.
        TaggedElement structureElement = UtilFunctions.GetStructElemForAnnot(annotation, CurrentDocument);
        try {
            if (structureElement != null) {
                if (UtilFunctions.HasAlternateDescription(structureElement) || UtilFunctions.HasActualText(structureElement)) {
                    IncrementPassed();
                    return;
                }
            }
            // Reached both when no structure element exists and when it lacks Alt and ActualText.
            FailOnAnnotation(annotation, FENREZA.Matterhorn.Properties.Resources.CheckFailAnnotationHasAltText);
        } finally {
            // The structure element is disposed on every path, including the early return after a
            // pass.
            if (!ReferenceEquals(structureElement, null)) {
                structureElement.Dispose();
            }
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215186);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionAnnotationHasAltText;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 2;
}
