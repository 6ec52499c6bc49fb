namespace FENREZA.Matterhorn.Properties;

using static AuthHolder;
using static ResourceKeyProvider.StringLookup;

internal partial class Resources
{
    public static string CheckFailAnnotationHasAltText =>
        GetResourceString(ResourceManager, GetMessage(2039380640 >> 4 ^ 127535516), resourceCulture, Instance);

    public static string CheckFailAnnotationsInAnnotTag =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-(701625477)) ^ -701700849), resourceCulture, Instance);

    public static string CheckFailAnnotationsInAnnotTag2 =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-(1469626433)) ^ -1469732597), resourceCulture, Instance);

    public static string CheckFailAnnotTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(1410695589 ^ 1410821971), resourceCulture, Instance);

    public static string CheckFailArtTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(1675660870 >> 3 ^ 209649406), resourceCulture, Instance);

    public static string CheckFailBibEntryTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-1879865947 ^ -1880003881), resourceCulture, Instance);

    public static string CheckFailBlockQuoteTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-706963785 - 10735150) ^ -717609167), resourceCulture, Instance);

    public static string CheckFailCaptionHeadingStructureTypesNotMixed =>
        GetResourceString(ResourceManager, GetMessage(2146064048 >> 3 ^ 268417748), resourceCulture, Instance);

    public static string CheckFailCaptionTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-2014402540 ^ -2014553996), resourceCulture, Instance);

    public static string CheckFailCharactersUnicodeMappable =>
        GetResourceString(ResourceManager, GetMessage(1690824579 ^ 149219440 ^ 1814165335), resourceCulture,
            Instance);

    public static string CheckFailCMapOnlyReferencesToPredefinedCMaps =>
        GetResourceString(ResourceManager, GetMessage(171768292 ^ 171837704), resourceCulture, Instance);

    public static string CheckFailCMapPredefinedOrEmbedded =>
        GetResourceString(ResourceManager, GetMessage(2028619774 ^ 2028517046), resourceCulture, Instance);

    public static string CheckFailCodeTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-1178809943 + -16790470) ^ -1195482003), resourceCulture,
            Instance);

    public static string CheckFailContentIsTaggedOrArtifactedImage =>
        GetResourceString(ResourceManager, GetMessage(-1445596109 << 1 ^ 1403591082), resourceCulture, Instance);

    public static string CheckFailContentIsTaggedOrArtifactedPath =>
        GetResourceString(ResourceManager, GetMessage(~-1701551257 ^ 1701408442), resourceCulture, Instance);

    public static string CheckFailContentIsTaggedOrArtifactedText =>
        GetResourceString(ResourceManager, GetMessage(947553829 ^ 947418195), resourceCulture, Instance);

    public static string CheckFailContentsEntryHasLanguage =>
        GetResourceString(ResourceManager, GetMessage(1989808755 ^ 1989730489), resourceCulture, Instance);

    public static string CheckFailDestinationOfOutlineMissing =>
        GetResourceString(ResourceManager, GetMessage(-1442293928 << 2 ^ -1474056592), resourceCulture, Instance);

    public static string CheckFailDestinationsAreExplicitXYZ =>
        GetResourceString(ResourceManager, GetMessage(unchecked(2059030064 - -1138841798) ^ -1097247318), resourceCulture,
            Instance);

    public static string CheckFailDestinationsAreExplicitXYZOutline =>
        GetResourceString(ResourceManager, GetMessage(~88760738 ^ -88642053), resourceCulture, Instance);

    public static string CheckFailDestinationsAreExplicitXYZTable =>
        GetResourceString(ResourceManager, GetMessage(856053595 ^ 855942309), resourceCulture, Instance);

    public static string CheckFailDisplayDocTitleIsTrue =>
        GetResourceString(ResourceManager, GetMessage(-942206744 ^ -942283590), resourceCulture, Instance);

    public static string CheckFailDivTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-750021935 + 925023051) ^ 174897806), resourceCulture,
            Instance);

    public static string CheckFailDocuementContainsNoReferenceXObjects =>
        GetResourceString(ResourceManager, GetMessage(-550927378 ^ -550799584), resourceCulture, Instance);

    public static string CheckFailDocumentContainsPDFUAIdentification =>
        GetResourceString(ResourceManager, GetMessage(-1426193205 ^ -1426263577), resourceCulture, Instance);

    public static string CheckFailDocumentContainsTitle =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-1878127470 - -1397295290) ^ -480911164), resourceCulture,
            Instance);

    public static string CheckFailDocumentHasNoTrapNetAnnots =>
        GetResourceString(ResourceManager, GetMessage(-882737605 << 6 ^ -660767992), resourceCulture, Instance);

    public static string CheckFailDocumentTagIsRoot =>
        GetResourceString(ResourceManager, GetMessage(-1169230428 ^ -1169423434), resourceCulture, Instance);

    public static string CheckFailExpansionTexHasLanguage =>
        GetResourceString(ResourceManager, GetMessage(1410695589 ^ 1410824175), resourceCulture, Instance);

    public static string CheckFailFigureHasBBox =>
        GetResourceString(ResourceManager, GetMessage(1245591812 << 3 ^ 1374895790), resourceCulture, Instance);

    public static string CheckFailFigureTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(1874089797 ^ 1874239995), resourceCulture, Instance);

    public static string CheckFailFigureWithNoAltText =>
        GetResourceString(ResourceManager, GetMessage(253858594 ^ -2024833641 ^ -2006181451), resourceCulture, Instance);

    public static string CheckFailFirstHeadingIsH1 =>
        GetResourceString(ResourceManager, GetMessage(-802159812 ^ -801967104), resourceCulture, Instance);

    public static string CheckFailFontsAreEmbedded =>
        GetResourceString(ResourceManager, GetMessage(-944356776 ^ -944458454), resourceCulture, Instance);

    public static string CheckFailFontType0RegistryIsIdentical =>
        GetResourceString(ResourceManager, GetMessage(-276810977 ^ 1803341614 ^ -2063725671), resourceCulture, Instance);

    public static string CheckFailFontType0RegistryIsOrdering =>
        GetResourceString(ResourceManager, GetMessage(-1383189143 ^ -1383284065), resourceCulture, Instance);

    public static string CheckFailFontType0SupplementIsNotLess =>
        GetResourceString(ResourceManager, GetMessage(-2126818246 >> 2 ^ -531878580), resourceCulture, Instance);

    public static string CheckFailFontType2HasCIDToGIDMap =>
        GetResourceString(ResourceManager, GetMessage(357414664 ^ 357519256), resourceCulture, Instance);

    public static string CheckFailFormFieldHasRole =>
        GetResourceString(ResourceManager, GetMessage(-942206744 ^ -942282692), resourceCulture, Instance);

    public static string CheckFailFormFieldHasTUKey =>
        GetResourceString(ResourceManager, GetMessage(1064995256 ^ 1064857778), resourceCulture, Instance);

    public static string CheckFailFormTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(732137051 ^ 732004121), resourceCulture, Instance);

    public static string CheckFailFormulaTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(~358974012 ^ -359103421), resourceCulture, Instance);

    public static string CheckFailFormulaWithNoAltText =>
        GetResourceString(ResourceManager, GetMessage(453529152 ^ 453687172), resourceCulture, Instance);

    public static string CheckFailFSDictsContainsFAndUF =>
        GetResourceString(ResourceManager, GetMessage(-230858528 ^ -230712606), resourceCulture, Instance);

    public static string CheckFailH1TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-2069951267 << 6 ^ 667012354), resourceCulture, Instance);

    public static string CheckFailH2TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-(478528086)) ^ -478623786), resourceCulture, Instance);

    public static string CheckFailH3TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-1442293928 << 2 ^ -1474058282), resourceCulture, Instance);

    public static string CheckFailH4TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-334706618 ^ -334613834), resourceCulture, Instance);

    public static string CheckFailH5TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(1547788197 ^ 1547936911), resourceCulture, Instance);

    public static string CheckFailH6TagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(~-1701551257 ^ 1701406716), resourceCulture, Instance);

    public static string CheckFailHTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-(478528086)) ^ -478624204), resourceCulture, Instance);

    public static string CheckFailIndexTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(1547788197 ^ 1547936883), resourceCulture, Instance);

    public static string CheckFailLblTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(165318450 ^ 165180196), resourceCulture, Instance);

    public static string CheckFailLBodyTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-985358134 + 179921555) ^ -805503217), resourceCulture,
            Instance);

    public static string CheckFailLIContainsExactlyOneBody =>
        GetResourceString(ResourceManager, GetMessage(1064995256 ^ 1064858922), resourceCulture, Instance);

    public static string CheckFailLinkAnnotationsInLinkTag =>
        GetResourceString(ResourceManager, GetMessage(-690498135 >> 4 ^ -43023998), resourceCulture, Instance);

    public static string CheckFailLinkAnnotationsInLinkTag2 =>
        GetResourceString(ResourceManager, GetMessage(-483633689 ^ -483481351), resourceCulture, Instance);

    public static string CheckFailLinksAreReachable =>
        GetResourceString(ResourceManager, GetMessage(~-1701551257 ^ 1701405182), resourceCulture, Instance);

    public static string CheckFailLinkTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-802159812 ^ -801964382), resourceCulture, Instance);

    public static string CheckFailLITagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-714990286 + 2100243715) ^ 1385412585), resourceCulture,
            Instance);

    public static string CheckFailLTagInvalidSyntax =>
        GetResourceString(ResourceManager, GetMessage(-1364795475 ^ -1364975173), resourceCulture, Instance);

    public static string CheckFailMarkedContentIsInLegalPosition =>
        GetResourceString(ResourceManager, GetMessage(-1961573098 ^ -75512985 ^ 1885993023), resourceCulture, Instance);

    public static string CheckFailMarkedIsTrue =>
        GetResourceString(ResourceManager, GetMessage(381242472 ^ 381399752), resourceCulture, Instance);

    public static string CheckFailMetadataInCatalogExists =>
        GetResourceString(ResourceManager, GetMessage(unchecked(1427722943 + -15620966) ^ 1411910039), resourceCulture, Instance);

    public static string CheckFailMissingLinkTags =>
        GetResourceString(ResourceManager, GetMessage(1495409660 ^ 1495325934), resourceCulture, Instance);

    public static string CheckFailNoArtifactInTaggedContent =>
        GetResourceString(ResourceManager, GetMessage(-1426193205 ^ -1426261107), resourceCulture, Instance);

    public static string CheckFailNoCircularMappings =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-714990286 + 2100243715) ^ 1385412027), resourceCulture, Instance);

    public static string CheckFailNoHeadingsSkipped =>
        GetResourceString(ResourceManager, GetMessage(171768292 ^ 171836972), resourceCulture, Instance);

    public static string CheckFailNonStandardStructureTypeIsRemapped =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-1178809943 + -16790470) ^ -1195403805), resourceCulture, Instance);

    public static string CheckFailNonSymbolicTTFontContainsEncoding =>
        GetResourceString(ResourceManager, GetMessage(unchecked(-750021935 + 925023051) ^ 174935622), resourceCulture, Instance);
}
