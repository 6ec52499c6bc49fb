namespace FENREZA.Matterhorn.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        public static string CheckFailWidgetAnnotationsInFormTag2 {
            get {
                return ResourceManager.GetString("CheckFailWidgetAnnotationsInFormTag2", resourceCulture);
            }
        }
        
        public static string CheckFailWModeInDictAndStreamIdentical {
            get {
                return ResourceManager.GetString("CheckFailWModeInDictAndStreamIdentical", resourceCulture);
            }
        }
        
        public static string CheckFailWPTagInvalidSyntax {
            get {
                return ResourceManager.GetString("CheckFailWPTagInvalidSyntax", resourceCulture);
            }
        }
        
        public static string CheckFailWTTagInvalidSyntax {
            get {
                return ResourceManager.GetString("CheckFailWTTagInvalidSyntax", resourceCulture);
            }
        }
        
        public static string CheckFailXFAIsNotDynamic {
            get {
                return ResourceManager.GetString("CheckFailXFAIsNotDynamic", resourceCulture);
            }
        }
        
        public static string CheckRunnerExceptionCyclicOutlineItems {
            get {
                return ResourceManager.GetString("CheckRunnerExceptionCyclicOutlineItems", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionA4PacQualityAssurance {
            get {
                return ResourceManager.GetString("CheckSetCaptionA4PacQualityAssurance", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionA4QualityAssurance {
            get {
                return ResourceManager.GetString("CheckSetCaptionA4QualityAssurance", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionAccessForAll {
            get {
                return ResourceManager.GetString("CheckSetCaptionAccessForAll", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionFirstHeadingIsH1 {
            get {
                return ResourceManager.GetString("CheckSetCaptionFirstHeadingIsH1", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionHeadingStructureTypesNotMixed {
            get {
                return ResourceManager.GetString("CheckSetCaptionHeadingStructureTypesNotMixed", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionISO32000 {
            get {
                return ResourceManager.GetString("CheckSetCaptionISO32000", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionNoHeadingsSkipped {
            get {
                return ResourceManager.GetString("CheckSetCaptionNoHeadingsSkipped", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionOnlyOneHPerNode {
            get {
                return ResourceManager.GetString("CheckSetCaptionOnlyOneHPerNode", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDF {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDF", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUA {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUA", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAAlternativeText {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAAlternativeText", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAAnnotations {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAAnnotations", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUABasicRequirements {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUABasicRequirements", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAContent {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAContent", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUADocumentSettings {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUADocumentSettings", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUADocumentTag {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUADocumentTag", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAEmbeddedFiles {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAEmbeddedFiles", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAFigure {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAFigure", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAFont {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAFont", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAHeading {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAHeading", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAMetadata {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAMetadata", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUANaturalLanguageCheckSet {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUANaturalLanguageCheckSet", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUANotes {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUANotes", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAOptionalContent {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAOptionalContent", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUARoleMap {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUARoleMap", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUASettingsAndMetadata {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUASettingsAndMetadata", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAStructure {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAStructure", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUAStructureElements {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUAStructureElements", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUATable {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUATable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionPDFUATagging {
            get {
                return ResourceManager.GetString("CheckSetCaptionPDFUATagging", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionRoot {
            get {
                return ResourceManager.GetString("CheckSetCaptionRoot", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2 {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Adaptable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Adaptable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2AudioControl {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2AudioControl", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2AudioDescriptionOrMediaAlternativePrerecorded {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2AudioDescriptionOrMediaAlternativePrerecorded", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2AudioDescriptionPrerecorded {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2AudioDescriptionPrerecorded", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2AudioOnlyAndVideoOnly {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2AudioOnlyAndVideoOnly", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2BypassBlocks {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2BypassBlocks", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2CaptionsLive {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2CaptionsLive", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2CaptionsPrerecorded {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2CaptionsPrerecorded", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2CharacterKeyShortcuts {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2CharacterKeyShortcuts", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Compatible {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Compatible", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ConsistentIdentification {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ConsistentIdentification", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ConsistentNavigation {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ConsistentNavigation", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ContentOnHoverOrFocus {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ContentOnHoverOrFocus", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ContrastMinimum {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ContrastMinimum", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Distinguishable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Distinguishable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2EnoughTime {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2EnoughTime", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ErrorIdentification {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ErrorIdentification", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ErrorPreventionLegalFinancialData {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ErrorPreventionLegalFinancialData", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ErrorSuggestion {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ErrorSuggestion", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2FocusOrder {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2FocusOrder", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2FocusVisible {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2FocusVisible", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2HeadingsAndLabels {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2HeadingsAndLabels", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2IdentifyInputPurpose {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2IdentifyInputPurpose", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ImagesOfText {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ImagesOfText", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2InfoAndRelationships {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2InfoAndRelationships", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2InputAssistance {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2InputAssistance", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2InputModalities {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2InputModalities", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Keyboard {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Keyboard", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2KeyboardAccessible {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2KeyboardAccessible", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2LabelInName {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2LabelInName", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2LabelsOrInstructions {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2LabelsOrInstructions", resourceCulture);
            }
        }
    }
}
