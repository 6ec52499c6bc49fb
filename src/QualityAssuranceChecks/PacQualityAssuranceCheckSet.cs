/*
 * Builds a fixed aggregate of fifteen checks in its constructor, registering each one through Add2
 * in the order listed. It also exposes an identifier and a caption for the set.
 */
using AggregateChecks;
namespace QualityAssuranceChecks {
    internal class PacQualityAssuranceCheckSet : AggregateCheck {
        public PacQualityAssuranceCheckSet() {
            Add2(new DocumentTitle.DocumentTitleCheck());
            Add2(new ArtifactedParagraphs.ArtifactedBodyParagraphsCheck());
            Add2(new FENREZA.Matterhorn.Checks.WhitespaceTextTagCheck());
            Add2(new FENREZA.Matterhorn.Checks.TaggedContentOutsidePageCheck());
            Add2(new DocumentHeadings.DocumentHeadingsCheck());
            Add2(new FENREZA.Matterhorn.Checks.OutlinePresenceCheck());
            Add2(new TocChecks.TocItemLinkCheck());
            Add2(new TocLinkChecks.TocLinkDestinationCheck());
            Add2(new AltTextGeneratedChecks.AltTextGeneratedCheck());
            Add2(new FigureAltTextChecks.FigureAltTextCheck());
            Add2(new MissingLinkTags.MissingLinkTagsCheck());
            Add2(new ListItemBody.ListItemBodyCheck());
            Add2(new CompleteTables.CompleteTablesCheck());
            Add2(new FENREZA.Matterhorn.Checks.NoteReferringLinkCheck());
            Add2(new FENREZA.Matterhorn.Checks.NoteLabelCheck());
        }
        public override string Id {
            get {
                // Every read repeats the lookup. The message key is the XOR of the two integer
                // constants, so changing either constant changes the key.
                return ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630061820);
            }
        }
        public override string Caption {
            get {
                // The caption comes from a compiled resource string, not from the message lookup
                // that Id uses.
                return FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionA4PacQualityAssurance;
            }
        }
    }
}
