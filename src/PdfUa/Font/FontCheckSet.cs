/*
 * Gathers eleven font checks into one aggregate. They cover registry, ordering and supplement,
 * CIDToGID for Type 2 fonts, CMaps being predefined or embedded and their references, writing
 * mode, and embedded fonts. They also cover encodings for non-symbolic TrueType and symbolic
 * fonts, and glyph names in non-symbolic fonts.
 */
namespace PdfUa.Font
{
    internal class FontCheckSet : AggregateChecks.AggregateCheck
    {
        public FontCheckSet()
        {
            Add(new FontRegistryIdentityChecks.FontRegistryIdentityCheck());
            Add(new FontOrderingChecks.FontOrderingCheck());
            Add(new FontSupplementChecks.FontSupplementCheck());
            Add(new Type2FontCidToGidCheck.Type2FontCidToGidRule());
            Add(new CMapPredefinedOrEmbeddedChecks.CMapPredefinedOrEmbeddedCheck());
            Add(new WritingModeChecks.WritingModeDictStreamCheck());
            Add(new CMapReferenceChecks.CMapOnlyPredefinedReferencesCheck());
            Add(new EmbeddedFontChecks.FontsEmbeddedCheck());
            Add(new NonSymbolicTTFontEncodingChecks.NonSymbolicTTFontContainsEncodingCheck());
            Add(new App.Checks.Fonts.SymbolicFontEncodingCheck());
            Add(new PdfAccessibility.FontGlyphNames.NonSymbolicFontGlyphNamesCheck());
        }
        public override string Id
        {
            get
            {
                // The XOR of two negative constants yields the key, and the string is fetched
                // afresh each time Id is read.
                return ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1880043415);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAFont;
    }
}
