/*
 * Checks that the Ordering of a font's CMap equals the Ordering in its descendant font's
 * CIDSystemInfo, by supplying string reads to FontAttributeCheckBase. A predefined CMap name is
 * resolved through FontUtilsWrapper.GetPredefinedCMap. An embedded CMap stream and the font
 * dictionary are both read from a CIDSystemInfo Ordering string, decoded the same way, and the two
 * strings are then compared.
 */
using System;
using App.Caching2;
using FontAttributeChecks;
using CheckKeys;
using ObjectTree;
using Payloads;
using PdfNames;

namespace FontOrderingChecks
{
    internal partial class FontOrderingCheck : FontAttributeCheckBase<string>
    {
        public FontOrderingCheck()
            : base(FENREZA.Matterhorn.Properties.Resources.CheckFailFontType0RegistryIsOrdering)
        {
        }

        internal override string ReadFromInstalledFont(PdfName encodingName)
        {
            CheckKey? cMap = FontUtilsWrapper.GetPredefinedCMap(encodingName.Name);
            // When no predefined CMap is returned, the result is null and the base class skips the
            // font without a verdict.
            return cMap?.Ordering;
        }

        internal override string ReadFromType0Font(PdfEncodedStreams.PdfEncodedStream encodingStream)
        {
            BlobNode ordering = encodingStream.GetStreamDictionary().GetNode(CacheKey.CIDSystemInfo).GetString(CacheKey.Ordering);
            // Decoded with the same encoding and options as ReadFromFontDictionary, so both sides
            // of the comparison are built the same way.
            return GraphHolder.Decode2(GlyphHolder.GetEncoding(GlyphHolder.Slot1), ordering.GetData(), GraphHolder.Secondary);
        }

        internal override string ReadFromFontDictionary(TreeNode systemInfo)
        {
            BlobNode ordering = systemInfo.GetString(CacheKey.Ordering);
            return GraphHolder.Decode2(GlyphHolder.GetEncoding(GlyphHolder.Slot1), ordering.GetData(), GraphHolder.Secondary);
        }

        internal override bool ValuesMatch(string fontValue, string dictionaryValue)
        {
            // The comparison is passed StringComparison.Ordinal, so the match is character-exact
            // rather than culture-aware.
            return SingletonHolder121.AreEqual(fontValue, dictionaryValue, StringComparison.Ordinal, SingletonHolder121.Instance2);
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991438788);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionFontType0RegistryIsOrdering;

        public override uint UAWeight => 2;
    }
}
