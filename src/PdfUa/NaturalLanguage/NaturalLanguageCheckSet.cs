/*
 * Collects eight natural-language checks into one aggregate. They cover language validation and
 * the language of text, alt text, actual text, expansion text, outline items, contents entries and
 * table entries.
 */
namespace PdfUa.NaturalLanguage
{
    internal class NaturalLanguageCheckSet : AggregateChecks.AggregateCheck
    {
        public NaturalLanguageCheckSet()
        {
            Add(new PdfLanguageChecks.LanguageValidationCheck());
            Add(new Accessibility.Checks.TextLanguage.TextLanguageCheck());
            Add(new AltTextChecks.AltTextHasLanguageCheck());
            Add(new ActualTextChecks.ActualTextHasLanguageCheck());
            Add(new FENREZA.CheckerLib.Tests.Complex.ExpansionTextLanguageCheck());
            Add(new PdfAccessibility.OutlineLanguage.OutlineItemLanguageCheck());
            Add(new FENREZA.CheckerLib.Tests.Complex.ContentsEntryLanguageCheck());
            Add(new Accessibility.Checks.TableEntryLanguage.TableEntryLanguageCheck());
        }
        public override string Id
        {
            get
            {
                // XOR is associative and commutative, so the three constants give the same key in
                // any grouping. Only their combined result matters.
                return ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814057427);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUANaturalLanguageCheckSet;
    }
}
