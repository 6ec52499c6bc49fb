/*
 * Checks each text run that is not an artifact for a language. It passes when the document
 * declares one or the current marked content is flagged, and fails otherwise. Artifacts are
 * skipped and not counted.
 */
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using ContentVisiting;
using FormattedTexts;

namespace Accessibility.Checks.TextLanguage
{
    internal class TextLanguageCheck : PdfCheckBase
    {
        public TextLanguageCheck()
        {
            // Registers the text and marked-content categories so that OnText can read the
            // enclosing marked content through InsideManager.
            InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.Text | IContentVisitor.CheckCategoryFlags.MarkedContent);
        }

        public override void OnText(FormattedText text)
        {
            if (InsideManager.MarkedContent.IsArtifact())
            {
                return;
            }

            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.MarkedContent.IsFlagged())
            {
                IncrementPassed();
                return;
            }

            FailOnContentObject(text, Resources.CheckFailTextContentHasLanguage);
        }

        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878045946); }
        public override string Caption { get => Resources.CheckCaptionTextContentHasLanguage; }
        public override uint UAWeight { get => 2; }
    }
}
