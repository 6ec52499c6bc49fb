/*
 * Groups the alternative-text checks for figures, formulas, form-field TU keys and annotations
 * into one aggregate set. The set has an Id looked up by integer key and a caption from the
 * resources class.
 */
namespace PdfUa.AlternativeText
{
    internal class AlternativeTextCheckSet : AggregateChecks.AggregateCheck
    {
        public AlternativeTextCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.FigureAltTextCheck());
            Add(new FormulaAltTextCheck.FormulaAltTextRule());
            Add(new FormFieldTuKeyCheck.FormFieldTuKeyRule());
            Add(new AnnotationAltTextChecks.AnnotationAltTextCheck());
        }
        public override string Id
        {
            get
            {
                // Subtraction binds tighter than XOR, so the difference is taken before the XOR.
                // Nothing is cached, so the lookup runs on every read.
                return ResourceKeyProvider.StringLookup.GetMessage(1390010318 - 1612481493 ^ -222425227);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAAlternativeText;
    }
}
