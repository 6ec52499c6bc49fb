/*
 * Combines the ISO 32000, font, content, embedded-files and natural-language sets into one
 * aggregate. The font, content, embedded-files and natural-language sets are aggregates
 * themselves, so constructing this one also builds all of their nested checks.
 */
namespace PdfUa.BasicRequirements
{
    internal class BasicRequirementsCheckSet : AggregateChecks.AggregateCheck
    {
        public BasicRequirementsCheckSet()
        {
            Add(new PdfAccessibility.Iso32000.Iso32000CheckSet());
            Add(new PdfUa.Font.FontCheckSet());
            Add(new PdfUa.Content.ContentCheckSet());
            Add(new PdfUa.EmbeddedFiles.EmbeddedFilesCheckSet());
            Add(new PdfUa.NaturalLanguage.NaturalLanguageCheckSet());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -170084130);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUABasicRequirements;
    }
}
