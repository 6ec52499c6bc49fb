/*
 * Checks that the Supplement of a font's CMap is not greater than the Supplement in its descendant
 * font's CIDSystemInfo, by supplying integer reads to FontAttributeCheckBase. Predefined CMap
 * names are resolved through FontUtilsWrapper.GetPredefinedCMap. Embedded CMap streams and the
 * font dictionary are read from their CIDSystemInfo Supplement integers.
 */
using System;
using App.Caching2;
using FontAttributeChecks;
using CheckKeys;
using ObjectTree;
using PdfNames;

namespace FontSupplementChecks
{
    internal partial class FontSupplementCheck : FontAttributeCheckBase<int?>
    {
        public FontSupplementCheck()
            : base(FENREZA.Matterhorn.Properties.Resources.CheckFailFontType0SupplementIsNotLess)
        {
        }

        internal override int? ReadFromInstalledFont(PdfName encodingName)
        {
            CheckKey? cMap = FontUtilsWrapper.GetPredefinedCMap(encodingName.Name);
            // When no predefined CMap is returned, the result is null, which the base class treats
            // as no value and skips.
            return cMap?.Supplement;
        }

        internal override int? ReadFromType0Font(PdfEncodedStreams.PdfEncodedStream encodingStream)
        {
            return encodingStream.GetStreamDictionary()
                .GetNode(CacheKey.CIDSystemInfo)
                .GetInteger(CacheKey.Supplement)
                .GetIntValue();
        }

        internal override int? ReadFromFontDictionary(TreeNode systemInfo)
        {
            return systemInfo.GetInteger(CacheKey.Supplement)
                .GetIntValue();
        }

        internal override bool ValuesMatch(int? fontValue, int? dictionaryValue)
        {
            // The base class never passes a null fontValue, because its type test rejects null
            // before ValuesMatch is called.
            if (fontValue == null)
            {
                throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1881932327));
            }

            if (dictionaryValue == null)
            {
                // A null dictionary value throws here. OnText swallows the exception, so the font
                // is recorded with neither a pass nor a failure.
                throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311265038));
            }

            int? num = fontValue;
            int? num2 = dictionaryValue;
            // Passes when the CMap's Supplement is at most the dictionary's. For example, 2
            // against 4 passes, 4 against 4 passes, and 5 against 4 fails.
            return num.GetValueOrDefault() <= num2.GetValueOrDefault() & num != null & num2 != null;
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064945446);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionFontType0SupplementIsNotLess;

        public override uint UAWeight => 2;
    }
}
