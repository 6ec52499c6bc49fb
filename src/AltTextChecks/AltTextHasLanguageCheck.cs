using FENREZA.Matterhorn.Properties;
using ContentVisiting;
using Tagging;

namespace AltTextChecks;

/// <summary>
/// Verifies that there is a specified language for Alt (i.e. alternate description)
/// entries in the given document.
/// </summary>
/// <remarks>
/// Setting the language for all content in the document also satisfies this check.
/// </remarks>
internal class AltTextHasLanguageCheck : CheckVisitors.PdfCheckBase
{
    public AltTextHasLanguageCheck()
    {
        // Uses the Language category, like the ActualText check, so language found on ancestors is
        // tracked for this check.
        InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.Language);
    }

    /// <summary>
    /// Called after the StructElem entry has been parsed.
    /// </summary>
    /// <param name="structureElement">The StructElem being parsed.</param>
    public override void OnStructureElementStart(TaggedElement structureElement)
    {
        // Only elements carrying Title are checked here. Elements already failed are skipped so
        // one problem is reported once, and the base call runs on every path.
        if (structureElement.Title == null || InsideManager.GetStructureFlags().IsSpanned()) {
            // structure not covered or already failed to avoid double reporting
            base.OnStructureElementStart(structureElement);
        } else {
            // Runs the base call before the flags are read so the state includes this element.
            base.OnStructureElementStart(structureElement);
            // Either the document-side language or an inherited language from an enclosing element
            // gives a pass.
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.GetStructureFlags().IsFlagged()) {
                IncrementPassed();
            } else {
                FailOnStructureElement(structureElement, Resources.CheckFailAltTextHasLanguage);
            }
        }
    }

    /// <summary>
    /// Called after the marked content sequence has been parsed.
    /// </summary>
    /// <param name="markedContent">The marked content being parsed.</param>
    public override void OnMarkedContentStart(MarkedContentModel.IMarkedContent markedContent)
    {
        // Marked content without an Alt property, or already failed, is passed through without a
        // result.
        if (markedContent.GetAttributes().Alt == null || InsideManager.MarkedContent.IsSpanned()) {
            // structure not covered or already failed to avoid double reporting
            base.OnMarkedContentStart(markedContent);
        } else {
            // Calls the base first so the marked content flags include this sequence before they
            // are read.
            base.OnMarkedContentStart(markedContent);
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.MarkedContent.IsFlagged()) {
                IncrementPassed();
            } else {
                FailOnMarkedContent(markedContent, Resources.CheckFailAltTextHasLanguage);
            }
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215146);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionAltTextHasLanguage;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 2;
}
