/*
 * Groups six document-settings checks into one aggregate set: DisplayDocTitle, Suspects being
 * false, Marked being true, no dynamic XFA, accessible encryption, and tab order on pages with
 * annotations.
 */
namespace PdfUa.DocumentSettings
{
    internal class DocumentSettingsCheckSet : AggregateChecks.AggregateCheck
    {
        public DocumentSettingsCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.DisplayDocTitleCheck());
            Add(new App.Checks.Suspects.SuspectsIsFalseCheck());
            Add(new MarkedIsTrueChecks.MarkedIsTrueCheck());
            Add(new XfaChecks.XfaNotDynamicCheck());
            Add(new AccessibleEncryptionChecks.AccessibleEncryptionCheck());
            Add(new PdfAccessibility.PageTabOrder.PagesWithAnnotsTabOrderCheck());
        }
        public override string Id
        {
            get
            {
                // The XOR of two constants is the resource key, so changing either operand changes
                // which string becomes the Id.
                return ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743918089);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUADocumentSettings;
    }
}
