/*
 * Checks each structure element's title. A title that matches either of two regular expressions
 * draws a warning on the element, and any other title counts as a pass. An element with no title
 * adds to neither count.
 */
using FENREZA.Matterhorn.Properties;
using System.Text.RegularExpressions;
using CheckVisitors;
using Tagging;
namespace AltTextGeneratedChecks {
    internal class AltTextGeneratedCheck : PdfCheckBase {
        private static readonly Regex primaryPattern;
        private static readonly Regex secondaryPattern;
        public override void OnStructureElementStart(TaggedElement element) {
            base.OnStructureElementStart(element);
            string title = element.Title;
            if (title == null) {
                return;
            }
            // The title passes through BuilderText before matching. The second pattern is tried
            // only when the first does not match.
            string text = BuilderText.Invoke(title, BuilderText.Slot1);
            if (RegexHelper.Invoke(primaryPattern, text, RegexHelper.Slot1) || RegexHelper.Invoke(secondaryPattern, text, RegexHelper.Slot1)) {
                WarnOnStructureElement(element, Resources.CheckWarningAltTextsAreNotGenerated);
            }
            else {
                IncrementPassed();
            }
        }
        public override string Id {
            get {
                return ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1669929887);
            }
        }
        public override string Caption {
            get {
                return Resources.CheckCaptionAltTextsAreNotGenerated;
            }
        }
        public override uint UAWeight {
            get {
                return 1u;
            }
        }
        static AltTextGeneratedCheck() {
            // Both patterns are built once, when the class is first used, from texts looked up by
            // key.
            primaryPattern = new Regex(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478610936), RegexOptions.CultureInvariant);
            secondaryPattern = new Regex(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814155111), RegexOptions.CultureInvariant);
        }
    }
}
