namespace FENREZA.Matterhorn.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal partial class Resources
    {

        private static global::System.Resources.ResourceManager resourceManager;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FENREZA.Matterhorn.Properties.Resources", typeof(Resources).Assembly);
                    resourceManager = temp;
                }
                return resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string CheckCaptionAccessibleEncyptionSettings
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAccessibleEncyptionSettings", resourceCulture);
            }
        }

        public static string CheckCaptionActualTextHasLanguage
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionActualTextHasLanguage", resourceCulture);
            }
        }

        public static string CheckCaptionAltTextHasLanguage
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAltTextHasLanguage", resourceCulture);
            }
        }

        public static string CheckCaptionAltTextsAreNotGenerated
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAltTextsAreNotGenerated", resourceCulture);
            }
        }

        public static string CheckCaptionAnnotationHasAltText
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAnnotationHasAltText", resourceCulture);
            }
        }

        public static string CheckCaptionAnnotationsInAnnotTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAnnotationsInAnnotTag", resourceCulture);
            }
        }

        public static string CheckCaptionAnnotTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionAnnotTag", resourceCulture);
            }
        }

        public static string CheckCaptionArtifactedBodyParagraphs
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionArtifactedBodyParagraphs", resourceCulture);
            }
        }

        public static string CheckCaptionArtTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionArtTag", resourceCulture);
            }
        }

        public static string CheckCaptionBibEntryTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionBibEntryTag", resourceCulture);
            }
        }

        public static string CheckCaptionBlockQuoteTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionBlockQuoteTag", resourceCulture);
            }
        }

        public static string CheckCaptionCaptionedListOrTableHasCaptionAsFirstChild
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCaptionedListOrTableHasCaptionAsFirstChild", resourceCulture);
            }
        }

        public static string CheckCaptionCaptionTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCaptionTag", resourceCulture);
            }
        }

        public static string CheckCaptionCharactersUnicodeMappable
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCharactersUnicodeMappable", resourceCulture);
            }
        }

        public static string CheckCaptionCMapOnlyReferencesToPredefinedCMaps
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCMapOnlyReferencesToPredefinedCMaps", resourceCulture);
            }
        }

        public static string CheckCaptionCMapPredefinedOrEmbedded
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCMapPredefinedOrEmbedded", resourceCulture);
            }
        }

        public static string CheckCaptionCodeTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCodeTag", resourceCulture);
            }
        }

        public static string CheckCaptionCompleteTables
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCompleteTables", resourceCulture);
            }
        }

        public static string CheckCaptionContentIsTaggedOrArtifacted
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionContentIsTaggedOrArtifacted", resourceCulture);
            }
        }

        public static string CheckCaptionContentsEntryHasLanguage
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionContentsEntryHasLanguage", resourceCulture);
            }
        }

        public static string CheckCaptionContrastOfText
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionContrastOfText", resourceCulture);
            }
        }

        public static string CheckcontrastOfTextText
        {
            get
            {
                return ResourceManager.GetString("CheckcontrastOfTextText", resourceCulture);
            }
        }

        public static string CheckCaptionCorrectLangAnnotations
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionCorrectLangAnnotations", resourceCulture);
            }
        }

        public static string CheckCaptionDestinationsAreExplicitXYZ
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDestinationsAreExplicitXYZ", resourceCulture);
            }
        }

        public static string CheckCaptionDisplayDocTitleIsTrue
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDisplayDocTitleIsTrue", resourceCulture);
            }
        }

        public static string CheckCaptionDivTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDivTag", resourceCulture);
            }
        }

        public static string CheckCaptionDocuementContainsNoReferenceXObjects
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocuementContainsNoReferenceXObjects", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentContainsPDFUAIdentification
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentContainsPDFUAIdentification", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentContainsTitle
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentContainsTitle", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentHasHeadings
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentHasHeadings", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentHasNoTrapNetAnnots
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentHasNoTrapNetAnnots", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentTag", resourceCulture);
            }
        }

        public static string CheckCaptionDocumentTitleIsNotGenerated
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionDocumentTitleIsNotGenerated", resourceCulture);
            }
        }

        public static string CheckCaptionExpansionTexHasLanguage
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionExpansionTexHasLanguage", resourceCulture);
            }
        }

        public static string CheckCaptionFigureHasAltText
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFigureHasAltText", resourceCulture);
            }
        }

        public static string CheckCaptionFigureHasBBox
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFigureHasBBox", resourceCulture);
            }
        }

        public static string CheckCaptionFigureTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFigureTag", resourceCulture);
            }
        }

        public static string CheckCaptionFontsAreEmbedded
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontsAreEmbedded", resourceCulture);
            }
        }

        public static string CheckCaptionFontsHaveCorrectUnicodeMapping
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontsHaveCorrectUnicodeMapping", resourceCulture);
            }
        }

        public static string CheckCaptionFontType0RegistryIsIdentical
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontType0RegistryIsIdentical", resourceCulture);
            }
        }

        public static string CheckCaptionFontType0RegistryIsOrdering
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontType0RegistryIsOrdering", resourceCulture);
            }
        }

        public static string CheckCaptionFontType0SupplementIsNotLess
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontType0SupplementIsNotLess", resourceCulture);
            }
        }

        public static string CheckCaptionFontType2HasCIDToGIDMap
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFontType2HasCIDToGIDMap", resourceCulture);
            }
        }

        public static string CheckCaptionFormFieldHasRole
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFormFieldHasRole", resourceCulture);
            }
        }

        public static string CheckCaptionFormFieldHasTUKey
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFormFieldHasTUKey", resourceCulture);
            }
        }

        public static string CheckCaptionFormTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFormTag", resourceCulture);
            }
        }

        public static string CheckCaptionFormulaHasAltText
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFormulaHasAltText", resourceCulture);
            }
        }

        public static string CheckCaptionFormulaTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFormulaTag", resourceCulture);
            }
        }

        public static string CheckCaptionFSDictsContainsFAndUF
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionFSDictsContainsFAndUF", resourceCulture);
            }
        }

        public static string CheckCaptionH1Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH1Tag", resourceCulture);
            }
        }

        public static string CheckCaptionH2Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH2Tag", resourceCulture);
            }
        }

        public static string CheckCaptionH3Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH3Tag", resourceCulture);
            }
        }

        public static string CheckCaptionH4Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH4Tag", resourceCulture);
            }
        }

        public static string CheckCaptionH5Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH5Tag", resourceCulture);
            }
        }

        public static string CheckCaptionH6Tag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionH6Tag", resourceCulture);
            }
        }

        public static string CheckCaptionHTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionHTag", resourceCulture);
            }
        }

        public static string CheckCaptionIndexTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionIndexTag", resourceCulture);
            }
        }

        public static string CheckCaptionLblTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLblTag", resourceCulture);
            }
        }

        public static string CheckCaptionLBodyTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLBodyTag", resourceCulture);
            }
        }

        public static string CheckCaptionLIContainsExactlyOneBody
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLIContainsExactlyOneBody", resourceCulture);
            }
        }

        public static string CheckCaptionLinkAnnotationsInLinkTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLinkAnnotationsInLinkTag", resourceCulture);
            }
        }

        public static string CheckCaptionLinksAreReachable
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLinksAreReachable", resourceCulture);
            }
        }

        public static string CheckCaptionLinkTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLinkTag", resourceCulture);
            }
        }

        public static string CheckCaptionLITag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLITag", resourceCulture);
            }
        }

        public static string CheckCaptionLTag
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionLTag", resourceCulture);
            }
        }

        public static string CheckCaptionMarkedContentIsInLegalPosition
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionMarkedContentIsInLegalPosition", resourceCulture);
            }
        }

        public static string CheckCaptionMarkedContentStartsWithCapitalLetter
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionMarkedContentStartsWithCapitalLetter", resourceCulture);
            }
        }

        public static string CheckCaptionMarkedIsTrue
        {
            get
            {
                return ResourceManager.GetString("CheckCaptionMarkedIsTrue", resourceCulture);
            }
        }
    }
}
