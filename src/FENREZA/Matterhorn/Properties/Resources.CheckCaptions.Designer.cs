namespace FENREZA.Matterhorn.Properties {
    using global::System;
    
    
    internal partial class Resources {
        
        public static string CheckCaptionMetadataInCatalogExists {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121287563),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionMissingLinkTags {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703008335),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionMissingSpaces {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843641949),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoArtifactInTaggedContent {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693220970),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoCircularMappings {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1190956089),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNonStandardStructureTypeIsRemapped {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3714651),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNonStructTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863345885),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNonSymbolicTTFontContainsEncoding {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195822921),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNonSymbolicTTFontContainsOnlyAdobeGlyphNames {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88653365),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoTaggedContentInArtifacts {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2038040761),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoteContainsLbl {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68753929),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoteHasReferringLinkOnPage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028513130),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoteTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556172069),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }

        public static string CheckCaptionNoteTagHasID {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843626675),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionNoteTagHasUniqueID {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944463078),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionOCConfDictHasName {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580714917),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionOCConfDictHasNoAS {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346752620),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionOutlineCorrespondsWithHTags {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346752598),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionOutlineIsPresent {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057076737),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionOutlineItemHasLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424851214),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPagesWithAnnotsHaveTabOrderS {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -359096553),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPartTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831651040),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPDFParsable {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495318702),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPrinterMarkAnnotationaNotTagged {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596649716),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPrivateTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68203035),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionPTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878067952),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionQuoteTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058813966),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionRBTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480859908),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionReferenceTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730364762),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionRPTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474053672),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionRTTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88638845),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionRubyTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814160119),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionSectTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197952088),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionSoftHyphens {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408369653),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionSpanTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233263976),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionStandardStructureTypeIsNotRemapped {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103046676),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }

        public static string CheckCaptionStructuralParentTree {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222315027),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionStructureElementHasParentKey {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660772712),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionStructureHasCorruptElements {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1373079192),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }

        public static string CheckCaptionSubTOCPositioning {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480906318),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionSuspectsIsFalse {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667013244),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionSymbolicTTFontContainsNoEncoding {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814159493),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }

        public static string CheckCaptionTablesAreRegular {
            get {
                return AuthHolder.GetString(ResourceManager, ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195837347), resourceCulture, AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTableTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726110377),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTaggedArtifactedTextRatio {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33276298),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTaggedContentFoundOutsidePage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058112499),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTBodyTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682529872),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTDTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515320004),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTextContentHasLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958286110),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTextTagContainsOnlyWhitespace {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65867599),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTextTagHasAltText {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381396390),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTFootTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958286370),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTHeadTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097249586),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTHTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989736471),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTOCIContainsLink {
            get {
                return AuthHolder.GetString(ResourceManager, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1190967511), resourceCulture, AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTOCILinksPointToCorrectDestination {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1611087122),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTOCITag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630052584),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTOCTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410820853),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTRTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1190967589),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionTUEntryHasLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171840122),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionValidLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195475395),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionWarichuTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169417808),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionWidgetAnnotationsInFormTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43020002),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionWModeInDictAndStreamIdentical {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197950434),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionWPTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587984869),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionWTTag {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -633969067),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckCaptionXFAIsNotDynamic {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630051064),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckFailAccessibleEncyptionSettings {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410821333),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckFailActualTextHasLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127535638),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
        
        public static string CheckFailAltTextHasLanguage {
            get {
                return AuthHolder.GetString(
                    ResourceManager,
                    ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2006187191),
                    resourceCulture,
                    AuthHolder.Instance);
            }
        }
    }
}
