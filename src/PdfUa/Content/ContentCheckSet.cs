/*
 * Gathers the content checks: content tagged or artifacted, no artifacts inside tagged content and
 * the reverse case, Unicode-mappable characters, and reference XObjects. The nested
 * optional-content set is included too.
 */
namespace PdfUa.Content
{
    internal class ContentCheckSet : AggregateChecks.AggregateCheck
    {
        public ContentCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.ContentTaggedOrArtifactedCheck());
            Add(new NoArtifactInTaggedContentChecks.NoArtifactInTaggedContentCheck());
            Add(new PdfAccessibility.ArtifactContent.ArtifactTaggedContentCheck());
            Add(new CharactersUnicodeChecks.CharactersUnicodeMappableCheck());
            Add(new FENREZA.CheckerLib.Tests.Complex.NoReferenceXObjectsCheck());
            // A set can be added here because OptionalContentCheckSet is itself an AggregateCheck,
            // and its constructor adds its own two checks.
            Add(new PdfUa.OptionalContent.OptionalContentCheckSet());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230803972);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAContent;
    }
}
