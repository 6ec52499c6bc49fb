/*
 * For each visited form field that is printable and has a tooltip, checks that its structure
 * element carries a language or that the document has one. Fields whose structure element cannot
 * be found record nothing. Any element that is found is released when the check ends.
 */
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using FormFields;

namespace Accessibility.Checks.TableEntryLanguage
{
    internal class TableEntryLanguageCheck : PdfCheckBase
    {
        public override void OnField(FormField field)
        {
            // Fields that do not print, or have no tooltip (TU), are skipped and not counted.
            if (!UtilFunctions.IsPrintable(field) || field.AlternateName == null) {
                return;
            }

            var el = UtilFunctions.FindStructureElement(field, CurrentDocument);

            // The finally block releases the element on every exit, including the early returns
            // and any exception from the language lookups.
            try {
                if (el == null) {
                    return;
                }

                // A document language alone passes every such field.
                if (UtilFunctions.HasLanguage(el) || UtilFunctions.HasDocumentLanguage(CurrentDocument)) {
                    IncrementPassed();
                    return;
                }

                FailOnField(field, Resources.CheckFailTUEntryHasLanguage);
            }
            finally {
                if (el != null) { MethodProxy.ReleaseElement(el, MethodProxy.Slot9); }
            }
        }

        public override string Id
        {
            get { return ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863246623); }
        }

        public override string Caption
        {
            get { return Resources.CheckCaptionTUEntryHasLanguage; }
        }

        public override uint UAWeight => 2;
    }
}
