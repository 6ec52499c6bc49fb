using FENREZA.Matterhorn.Properties;
using ContentVisiting;
using Tagging;

namespace ActualTextChecks;

/// <summary>
/// Checks if ActualText entries have a language specified, either directly or
/// through the document.
/// </summary>
internal class ActualTextHasLanguageCheck : CheckVisitors.PdfCheckBase
{
    public ActualTextHasLanguageCheck()
    {
        // Registers this check under the Language category so InsideManager tracks language state
        // and failure for the enclosing structure.
        InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.Language);
    }

    /// <summary>
    /// Called after the StructElem entry has been parsed.
    /// </summary>
    /// <param name="structureElement">The StructElem being parsed.</param>
    public override void OnStructureElementStart(TaggedElement structureElement)
    {
        // Elements without ActualText, or whose structure already failed, are not counted. The
        // base call still runs in both branches so InsideManager state stays in step.
        if (structureElement.ActualText == null || InsideManager.GetStructureFlags().IsSpanned()) {
            // structure not covered or already failed to avoid double reporting
            base.OnStructureElementStart(structureElement);
        } else {
            // The base call runs before the flags are read, so they already reflect this element.
            base.OnStructureElementStart(structureElement);
            // A language on the document side or on an enclosing element both satisfy the check.
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.GetStructureFlags().IsFlagged()) {
                IncrementPassed();
            } else {
                FailOnStructureElement(structureElement, Resources.CheckFailActualTextHasLanguage);
            }
        }
    }

    /// <summary>
    /// Called after the marked content sequence has been parsed.
    /// </summary>
    /// <param name="markedContent">The marked content being parsed.</param>
    public override void OnMarkedContentStart(MarkedContentModel.IMarkedContent markedContent)
    {
        // Same rule as for structure elements, applied to the marked content properties and the
        // marked content failure flag.
        if (markedContent.GetAttributes().ActualText == null || InsideManager.MarkedContent.IsSpanned()) {
            // structure not covered or already failed to avoid double reporting
            base.OnMarkedContentStart(markedContent);
        } else {
            // The base call must come first so the language flag below includes this sequence.
            base.OnMarkedContentStart(markedContent);
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.MarkedContent.IsFlagged()) {
                IncrementPassed();
            } else {
                FailOnMarkedContent(markedContent, Resources.CheckFailActualTextHasLanguage);
            }
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215100);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionActualTextHasLanguage;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 2;
}
