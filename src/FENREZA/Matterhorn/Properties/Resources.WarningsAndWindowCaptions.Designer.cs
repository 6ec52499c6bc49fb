namespace FENREZA.Matterhorn.Properties {
    internal partial class Resources {
        
        public static string CheckWarnH6InappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnH6InappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnH6TagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnH6TagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnHInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnHInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnHTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnHTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnIndexInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnIndexInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnIndexTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnIndexTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarningAltTextsAreNotGenerated {
            get {
                return ResourceManager.GetString("CheckWarningAltTextsAreNotGenerated", resourceCulture);
            }
        }
        
        public static string CheckWarningCaptionedListOrTableHasCaptionAsFirstChild {
            get {
                return ResourceManager.GetString("CheckWarningCaptionedListOrTableHasCaptionAsFirstChild", resourceCulture);
            }
        }
        
        public static string CheckWarningCompleteTables {
            get {
                return ResourceManager.GetString("CheckWarningCompleteTables", resourceCulture);
            }
        }
        
        public static string CheckWarningDocumentTitleIsFilenameOrPath {
            get {
                return ResourceManager.GetString("CheckWarningDocumentTitleIsFilenameOrPath", resourceCulture);
            }
        }
        
        public static string CheckWarningNoteHasReferringLinkOnPage {
            get {
                return ResourceManager.GetString("CheckWarningNoteHasReferringLinkOnPage", resourceCulture);
            }
        }
        
        public static string CheckWarnLanguageNotSupported {
            get {
                return ResourceManager.GetString("CheckWarnLanguageNotSupported", resourceCulture);
            }
        }
        
        public static string CheckWarnLblTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnLblTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnLInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnLInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnLinkInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnLinkInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnLinksAreReachable {
            get {
                return ResourceManager.GetString("CheckWarnLinksAreReachable", resourceCulture);
            }
        }
        
        public static string CheckWarnLinkTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnLinkTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnLTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnLTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnMarkedContentIsInLegalPosition {
            get {
                return ResourceManager.GetString("CheckWarnMarkedContentIsInLegalPosition", resourceCulture);
            }
        }
        
        public static string CheckWarnMarkedContentStartsWithCapitalLetter {
            get {
                return ResourceManager.GetString("CheckWarnMarkedContentStartsWithCapitalLetter", resourceCulture);
            }
        }
        
        public static string CheckWarnMissingSpaces {
            get {
                return ResourceManager.GetString("CheckWarnMissingSpaces", resourceCulture);
            }
        }
        
        public static string CheckWarnNoteContainsLbl {
            get {
                return ResourceManager.GetString("CheckWarnNoteContainsLbl", resourceCulture);
            }
        }
        
        public static string CheckWarnNoteInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnNoteInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnNoteTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnNoteTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnPartInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnPartInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnPartTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnPartTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnPInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnPInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnPTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnPTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnQuoteInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnQuoteInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnQuoteTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnQuoteTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnReferenceInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnReferenceInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnReferenceTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnReferenceTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnRubyInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnRubyInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnRubyTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnRubyTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnSectInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnSectInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnSectTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnSectTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnSoftHyphens {
            get {
                return ResourceManager.GetString("CheckWarnSoftHyphens", resourceCulture);
            }
        }
        
        public static string CheckWarnSpanInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnSpanInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnSpanTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnSpanTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnSpecifiedLanguageNotSupported {
            get {
                return ResourceManager.GetString("CheckWarnSpecifiedLanguageNotSupported", resourceCulture);
            }
        }
        
        public static string CheckWarnTableInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnTableInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnTablesAreRegular {
            get {
                return ResourceManager.GetString("CheckWarnTablesAreRegular", resourceCulture);
            }
        }
        
        public static string CheckWarnTableTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnTableTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnTaggedContentFoundOutsidePage {
            get {
                return ResourceManager.GetString("CheckWarnTaggedContentFoundOutsidePage", resourceCulture);
            }
        }
        
        public static string CheckWarnTBodyTagInvalidSyntax {
            get {
                return ResourceManager.GetString("CheckWarnTBodyTagInvalidSyntax", resourceCulture);
            }
        }
        
        public static string CheckWarnTextTagContainsOnlyWhitespace {
            get {
                return ResourceManager.GetString("CheckWarnTextTagContainsOnlyWhitespace", resourceCulture);
            }
        }
        
        public static string CheckWarnTextTagContainsOnlyWhitespaceApproximation {
            get {
                return ResourceManager.GetString("CheckWarnTextTagContainsOnlyWhitespaceApproximation", resourceCulture);
            }
        }
        
        public static string CheckWarnTextTagHasAltText {
            get {
                return ResourceManager.GetString("CheckWarnTextTagHasAltText", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCILinkHasNoCorrespondingHeading {
            get {
                return ResourceManager.GetString("CheckWarnTOCILinkHasNoCorrespondingHeading", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCILinkHasNoCorrespondingNameTableEntry {
            get {
                return ResourceManager.GetString("CheckWarnTOCILinkHasNoCorrespondingNameTableEntry", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCILinkIsNamed {
            get {
                return ResourceManager.GetString("CheckWarnTOCILinkIsNamed", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCILinkPointsToIncorrectDestination {
            get {
                return ResourceManager.GetString("CheckWarnTOCILinkPointsToIncorrectDestination", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnTOCInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnTOCTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnTOCTagAsRoot", resourceCulture);
            }
        }
        
        public static string CheckWarnValidLanguagePrimaryTagI {
            get {
                return ResourceManager.GetString("CheckWarnValidLanguagePrimaryTagI", resourceCulture);
            }
        }
        
        public static string CheckWarnWarichuInappropriateUse {
            get {
                return ResourceManager.GetString("CheckWarnWarichuInappropriateUse", resourceCulture);
            }
        }
        
        public static string CheckWarnWarichuTagAsRoot {
            get {
                return ResourceManager.GetString("CheckWarnWarichuTagAsRoot", resourceCulture);
            }
        }
        
        public static string SummaryErrors {
            get {
                return ResourceManager.GetString("SummaryErrors", resourceCulture);
            }
        }
        
        public static string SummaryNoTags {
            get {
                return ResourceManager.GetString("SummaryNoTags", resourceCulture);
            }
        }
        
        public static string SummaryParseErrors {
            get {
                return ResourceManager.GetString("SummaryParseErrors", resourceCulture);
            }
        }
        
        public static string SummaryPassed {
            get {
                return ResourceManager.GetString("SummaryPassed", resourceCulture);
            }
        }
        
        public static string SummaryWarnings {
            get {
                return ResourceManager.GetString("SummaryWarnings", resourceCulture);
            }
        }
        
        public static string THHasAssociatedCells_CheckTHs_TableHeaderCellHasNoAssociatedSubcells {
            get {
                return ResourceManager.GetString("THHasAssociatedCells_CheckTHs_TableHeaderCellHasNoAssociatedSubcells", resourceCulture);
            }
        }
        
        public static string THHasAssociatedCells_GetCaption_TableHeaderCellAssignments {
            get {
                return ResourceManager.GetString("THHasAssociatedCells_GetCaption_TableHeaderCellAssignments", resourceCulture);
            }
        }
        
        public static string WindowCaptionPreview {
            get {
                return ResourceManager.GetString("WindowCaptionPreview", resourceCulture);
            }
        }
        
        public static string WindowCaptionReport {
            get {
                return ResourceManager.GetString("WindowCaptionReport", resourceCulture);
            }
        }
        
        public static string WindowCaptionStatistics {
            get {
                return ResourceManager.GetString("WindowCaptionStatistics", resourceCulture);
            }
        }
        
        public static string WindowCaptionStructuralView {
            get {
                return ResourceManager.GetString("WindowCaptionStructuralView", resourceCulture);
            }
        }
    }
}
