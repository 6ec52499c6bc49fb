/*
 * Exposes localized check-failure messages as static read-only string properties, one per failed
 * check. Each getter works out an integer from a constant expression and hands it to
 * ResourceKeyProvider.StringLookup.GetMessage. That call returns the resource name, which the
 * class's ResourceManager then looks up for resourceCulture. The getters share only
 * ResourceManager and resourceCulture, so they can be read in any order and from any caller.
 * Nothing here caches a result, so every read repeats both lookups.
 */
namespace FENREZA.Matterhorn.Properties {
    internal partial class Resources {

        /// <summary>
        /// Like every property below, this one is get-only and returns whatever ResourceManager
        /// yields for the computed name. If the name has no entry, ResourceManager.GetString
        /// returns null rather than an empty string, so callers that format or concatenate the
        /// message should allow for null.
        /// </summary>
        public static string CheckFailNonSymbolicTTFontContainsOnlyAdobeGlyphNames {
            get {
                // In C# the shift operators bind tighter than ^, so this is (-1445596109 << 1) ^
                // 1403578580. A left shift on an int drops the bits pushed past the 32nd, and no
                // overflow check applies to shifts. All operands are constants, so the compiler
                // folds the whole argument into one int.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1445596109 << 1 ^ 1403578580), resourceCulture);
            }
        }

        public static string CheckFailNoTaggedContentInArtifacts {
            get {
                // The sum is wrapped in unchecked because a constant expression that overflowed
                // int would otherwise be a compile error. With unchecked, an overflowing sum wraps
                // modulo 2^32 and then takes part in the XOR.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195943249), resourceCulture);
            }
        }

        public static string CheckFailNotEnoughContrastForText {
            get {
                // Here the key number is a plain XOR of two constants. GetMessage receives only
                // the folded int, so rewriting the expression in any form that yields the same int
                // leaves the message unchanged.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944422094), resourceCulture);
            }
        }

        public static string CheckFailNoteTagHasID {
            get {
                // A chain of XORs is evaluated left to right. Because XOR is associative, the
                // grouping of the three constants does not change the resulting int.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814038083), resourceCulture);
            }
        }

        public static string CheckFailNoteTagHasUniqueID {
            get {
                // The right shift on a negative int is arithmetic in C#, so the sign bit is copied
                // into the vacated high bits before the XOR is applied.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531770160), resourceCulture);
            }
        }

        public static string CheckFailNoteTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413675624), resourceCulture);
            }
        }

        public static string CheckFailOCConfDictHasName {
            get {
                // The culture passed alongside the name picks the localized variant. When
                // resourceCulture is null, ResourceManager uses the current thread's UI culture,
                // so the same property can return different text on different threads.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1298985911), resourceCulture);
            }
        }

        public static string CheckFailOCConfDictHasNoAS {
            get {
                // This unchecked sum is the same one used by
                // CheckFailStructureHasCorruptElementsInvalidStructureElementType. Only the second
                // XOR operand differs, and XOR with a fixed value maps distinct operands to
                // distinct results, so the two properties always pass different ints to
                // GetMessage.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100293535), resourceCulture);
            }
        }

        public static string CheckFailOnlyOneHPerNode {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550862552), resourceCulture);
            }
        }

        public static string CheckFailOutlineCorrespondsWithHTags {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165252552), resourceCulture);
            }
        }

        public static string CheckFailOutlineIsNotPresentDespiteHeadings {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357479502), resourceCulture);
            }
        }

        public static string CheckFailOutlineIsPresentWithoutHeadings {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146673213), resourceCulture);
            }
        }

        public static string CheckFailOutlineItemHasLanguage {
            get {
                // The unary ~ binds tighter than ^, so the bitwise complement of -1058987069 is
                // taken first and then XORed with 1058922440.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058922440), resourceCulture);
            }
        }

        public static string CheckFailPagesWithAnnotsHaveTabOrderS {
            get {
                // Shifting left by 3 discards the top three bits of 1245591812 before the XOR, so
                // the result depends only on the low 29 bits of that constant.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374866454), resourceCulture);
            }
        }

        public static string CheckFailPartTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 629946698), resourceCulture);
            }
        }

        public static string CheckFailPDFParsable {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744628085), resourceCulture);
            }
        }

        public static string CheckFailPrinterMarkAnnotationaNotTagged {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726199369), resourceCulture);
            }
        }

        public static string CheckFailPrivateTagInvalidSyntax {
            get {
                // A right shift by 3 on this positive constant fills the high bits with zeros, and
                // then the XOR with 209654922 produces the key number.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209654922), resourceCulture);
            }
        }

        public static string CheckFailPTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014466670), resourceCulture);
            }
        }

        public static string CheckFailQuoteTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 855986917), resourceCulture);
            }
        }

        public static string CheckFailRBTagInvalidSyntax {
            get {
                // Another left-to-right XOR chain of three constants. It is folded at compile time
                // like the two-operand forms, so it costs nothing extra at run time.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987832584), resourceCulture);
            }
        }

        public static string CheckFailReferenceTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252889643), resourceCulture);
            }
        }

        public static string CheckFailRPTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -287884640), resourceCulture);
            }
        }

        public static string CheckFailRTTagInvalidSyntax {
            get {
                // The shift by 4 happens before the XOR, following the same precedence rule as the
                // other shifted expressions in this class.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68245375), resourceCulture);
            }
        }

        public static string CheckFailRubyTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -633893455), resourceCulture);
            }
        }

        public static string CheckFailSectTagInvalidSyntax {
            get {
                // Subtracting a negative constant is addition. It is written inside unchecked so
                // that a result beyond int range wraps instead of stopping compilation.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -481029506), resourceCulture);
            }
        }

        public static string CheckFailSoftHyphens {
            get {
                // The left operand -1169230428 recurs in CheckFailStructureElementHasParentKey2
                // and CheckFailTBodyTagInvalidSyntax. Their right operands all differ, so the
                // three properties still produce three distinct ints.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169296684), resourceCulture);
            }
        }

        public static string CheckFailSpanTagInvalidSyntax {
            get {
                // As with the other unchecked forms, the wrapped sum feeds the XOR. Changing
                // either summand changes the int and therefore which message GetMessage resolves.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097293462), resourceCulture);
            }
        }

        public static string CheckFailStandardStructureTypeIsNotRemapped {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1859009389), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeAnnotationHasNoStructPatent {
            get {
                // The unchecked addition here may exceed int.MaxValue. Under unchecked it wraps to
                // a negative value rather than failing, and the XOR with 1625306073 then gives the
                // key number.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625306073), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeEntryMissing {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426256797), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeEntryMissingMCID {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819219289), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeInvalidEntry {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191009025), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeInvalidReference {
            get {
                // This unchecked difference is shared with CheckFailTRTagInvalidSyntax. Since
                // their XOR operands differ, the two lookups cannot collide.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975901612), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreeMissing {
            get {
                // The complement of a positive constant is negative, and it is XORed here with a
                // negative constant. The sign bits cancel, so the int handed to GetMessage is
                // non-negative.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991423526), resourceCulture);
            }
        }

        public static string CheckFailStructuralParentTreePageHasNoStructPatents {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843554785), resourceCulture);
            }
        }

        public static string CheckFailStructureElementHasParentKey {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230790618), resourceCulture);
            }
        }

        public static string CheckFailStructureElementHasParentKey2 {
            get {
                // The second property whose name ends in ParentKey, suffixed 2. It has its own XOR
                // operand, so it resolves to a separate resource name from
                // CheckFailStructureElementHasParentKey.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169293648), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsInvalidMCRType {
            get {
                // The three XOR operands are folded into one constant at compile time. Reordering
                // them would not change the key, but altering any single digit would.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1885867285), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsInvalidOBJRType {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693134256), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsInvalidStructureElementType {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100289831), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsMCIDMissing {
            get {
                // If GetMessage returns a name that is absent from the resources, GetString
                // returns null. If no resources for the culture or its fallbacks exist at all,
                // GetString throws MissingManifestResourceException.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851206383), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsMCRTypeMissing {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114540206), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsObjMissing {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028554876), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsStructureTypeMissing {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357481194), resourceCulture);
            }
        }

        public static string CheckFailStructureHasCorruptElementsTypeOfOBJRMissing {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381305406), resourceCulture);
            }
        }

        public static string CheckFailSubTOCPositioning {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 174932184), resourceCulture);
            }
        }

        public static string CheckFailSuspectsIsFalse {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413678724), resourceCulture);
            }
        }

        public static string CheckFailSymbolicTTFontContainsNoEncoding {
            get {
                // The arithmetic right shift of a negative constant keeps the result negative
                // before the XOR is applied.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43093398), resourceCulture);
            }
        }

        public static string CheckFailTableTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084536295), resourceCulture);
            }
        }

        public static string CheckFailTaggedArtifactedTextRatio {
            get {
                // A left shift by 6 drops the top six bits of -882737605, so the shifted value's
                // sign depends on bit 25 of the original constant.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660831994), resourceCulture);
            }
        }

        public static string CheckFailTBodyTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169300054), resourceCulture);
            }
        }

        public static string CheckFailTDTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064933878), resourceCulture);
            }
        }

        public static string CheckFailTextContentHasLanguage {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799254978), resourceCulture);
            }
        }

        public static string CheckFailTFootTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580612333), resourceCulture);
            }
        }

        public static string CheckFailTHeadTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65861437), resourceCulture);
            }
        }

        public static string CheckFailTHTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410765039), resourceCulture);
            }
        }

        public static string CheckFailTOCILinkedMultiple {
            get {
                // An unchecked difference of two constants. A result below int.MinValue wraps
                // around to a positive number before the XOR.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717498099), resourceCulture);
            }
        }

        public static string CheckFailTOCINotLinked {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -801959294), resourceCulture);
            }
        }

        public static string CheckFailTOCITagInvalidSyntax {
            get {
                // Shifting 1193642720 right by 1 halves it, rounding toward zero since the value
                // is positive, and then it is XORed with 596759710.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596759710), resourceCulture);
            }
        }

        public static string CheckFailTOCIWithLinkedDescendants {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682585790), resourceCulture);
            }
        }

        public static string CheckFailTOCTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1881955903), resourceCulture);
            }
        }

        public static string CheckFailTRTagInvalidSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975895726), resourceCulture);
            }
        }

        public static string CheckFailTUEntryHasLanguage {
            get {
                // The unary complement is applied to the negative literal first and yields a
                // positive int, which is then XORed with 1701351026.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701351026), resourceCulture);
            }
        }

        public static string CheckFailValidLanguagePrimaryTagOther {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064934044), resourceCulture);
            }
        }

        public static string CheckFailValidLanguagePrimaryTagX {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1669910429), resourceCulture);
            }
        }

        public static string CheckFailValidLanguageSyntax {
            get {
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046650748), resourceCulture);
            }
        }

        public static string CheckFailWarichuTagInvalidSyntax {
            get {
                // A left shift by 3, followed by XOR. Any bits shifted out of the 32-bit int are
                // lost without an exception.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319736652), resourceCulture);
            }
        }

        public static string CheckFailWidgetAnnotationsInFormTag {
            get {
                // The last message in the class. The shift of -7660030 by 1 is arithmetic and so
                // stays negative, and it is then XORed with -3761351 to form the key.
                return ResourceManager.GetString(ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3761351), resourceCulture);
            }
        }
    }
}
