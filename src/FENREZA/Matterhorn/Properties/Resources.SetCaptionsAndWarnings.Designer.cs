namespace FENREZA.Matterhorn.Properties {
    internal partial class Resources {
        
        public static string CheckSetCaptionWCAG2LanguageOfPage {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2LanguageOfPage", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2LanguageOfParts {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2LanguageOfParts", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2LinkPurposeInContext {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2LinkPurposeInContext", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2MeaningfulSequence {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2MeaningfulSequence", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2MotionActuation {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2MotionActuation", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2MultipleWays {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2MultipleWays", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2NameRoleValue {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2NameRoleValue", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Navigable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Navigable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2NoKeyboardTrap {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2NoKeyboardTrap", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2NonTextContent {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2NonTextContent", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2NonTextContrast {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2NonTextContrast", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2OnFocus {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2OnFocus", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2OnInput {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2OnInput", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Operable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Operable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Orientation {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Orientation", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2PageTitled {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2PageTitled", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Parsing {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Parsing", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2PauseStopHide {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2PauseStopHide", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Perceivable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Perceivable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2PointerCancellation {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2PointerCancellation", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2PointerGestures {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2PointerGestures", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Predictable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Predictable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Readable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Readable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Reflow {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Reflow", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ResizeText {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ResizeText", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Robust {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Robust", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2SeizuresAndPhysicalReactions {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2SeizuresAndPhysicalReactions", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2SensoryCharacteristics {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2SensoryCharacteristics", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2StatusMessages {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2StatusMessages", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2TextAlternatives {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2TextAlternatives", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2TextSpacing {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2TextSpacing", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2ThreeFlashesOrBelowThreshold {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2ThreeFlashesOrBelowThreshold", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2TimeBasedMedia {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2TimeBasedMedia", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2TimingAdjustable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2TimingAdjustable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2Understandable {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2Understandable", resourceCulture);
            }
        }
        
        public static string CheckSetCaptionWCAG2UseOfColor {
            get {
                return ResourceManager.GetString("CheckSetCaptionWCAG2UseOfColor", resourceCulture);
            }
        }
        
        public static string CheckTerminatedMessage {
            get {
                return ResourceManager.GetString("CheckTerminatedMessage", resourceCulture);
            }
        }
        
        public static string CheckWarnAnnotInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnAnnotInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnAnnotTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnAnnotTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnArtifactedBodyParagraphs {
            get {
                return ResourceManager.GetString("CheckWarnArtifactedBodyParagraphs", resourceCulture);
            }
        }
        
        public static string CheckWarnArtInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnArtInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnArtTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnArtTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnBibEntryInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnBibEntryInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnBibEntryTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnBibEntryTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnBlockQuoteInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnBlockQuoteInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnBlockQuoteTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnBlockQuoteTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnCaptionInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnCaptionInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnCaptionTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnCaptionTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnCodeInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnCodeInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnCodeTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnCodeTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnCorrectLangAnnotations {
            get {
                return ResourceManager.GetString("CheckWarnCorrectLangAnnotations", resourceCulture);
            }
        }
        
        public static string CheckWarnDivInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnDivInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnDivTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnDivTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnDocumentHasHeadings {
            get {
                return ResourceManager.GetString("CheckWarnDocumentHasHeadings", resourceCulture);
            }
        }
        
        public static string CheckWarnFigureInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnFigureInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnFigureTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnFigureTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnFormInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnFormInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnFormTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnFormTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnFormulaInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnFormulaInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnFormulaTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnFormulaTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnH1InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH1InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH1TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH1TagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnH2InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH2InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH2TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH2TagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnH3InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH3InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH3TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH3TagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnH4InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH4InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH4TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH4TagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnH5InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH5InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH5TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH5TagAsRoot", resourceCulture);
            }
        }
    }
}
