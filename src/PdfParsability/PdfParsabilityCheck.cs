/*
 * Reports whether the PDF could be parsed. The constructor subscribes two callbacks to the
 * registry. A completed parse marks the check passed, and a parse failure reports an error that
 * appends the exception message to a caption from resources.
 */
namespace PdfParsability
{
    using Assets.Matterhorn.Properties;
    using CaptionedMessages;
    using G04BCVpp6vExWe9rWZb;
    using hKN4Qt6MJXBROsEgqIr;
    using okgb3rAXBXlgOi8Fle2;
    using ShxpugCbLYpIDb7YdGi;

    internal class PdfParsabilityCheck : BaseCheck
    {
        public PdfParsabilityCheck(CheckRegistry a)
            : base()
        {
            RegisterHandlers(a);
        }

        protected void RegisterHandlers(CheckRegistry a)
        {
            a.registerOnParseFailure(onParseFailure);
            a.registerOnParseComplete(onParseComplete);
        }

        private void onParseComplete()
        {
            setCheckPassed();
        }

        private void onParseFailure(ResourceNotFoundException a)
        {
            report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailPDFParsable + "" + a.Message + ""));
        }

        /// <summary>
        /// Returns true unconditionally, so this method never disables the check.
        /// </summary>
        public override bool IsEnabled()
        {
            return true;
        }

        public override string LookupKey()
        {
            return "PDFParsable";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckCaptionPDFParsable;
        }
    }
}
