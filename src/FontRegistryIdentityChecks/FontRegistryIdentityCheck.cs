/*
 * Checks that the Registry of a font's CMap equals the Registry in its descendant font's
 * CIDSystemInfo, by supplying string reads to FontAttributeCheckBase. A predefined CMap name is
 * resolved through FontUtilsWrapper.GetPredefinedCMap. An embedded CMap stream and the font
 * dictionary are both read from a CIDSystemInfo Registry string, decoded the same way, and the two
 * strings are then compared.
 */
using System;
using App.Caching2;
using FontAttributeChecks;
using CheckKeys;
using ObjectTree;
using Payloads;
using PdfNames;

namespace FontRegistryIdentityChecks
{
    internal partial class FontRegistryIdentityCheck : FontAttributeCheckBase<string>
    {
        public FontRegistryIdentityCheck()
            : base(FENREZA.Matterhorn.Properties.Resources.CheckFailFontType0RegistryIsIdentical)
        {
        }

        internal override string ReadFromInstalledFont(PdfName encodingName)
        {
            CheckKey? cMap = FontUtilsWrapper.GetPredefinedCMap(encodingName.Name);
            // When no predefined CMap is returned, the result is null and the base class skips the
            // font without a verdict.
            return cMap?.Registry;
        }

        internal override string ReadFromType0Font(PdfEncodedStreams.PdfEncodedStream encodingStream)
        {
            BlobNode registry = encodingStream.GetStreamDictionary().GetNode(CacheKey.CIDSystemInfo).GetString(CacheKey.Registry);
            // Uses the same decoding as ReadFromFontDictionary, so equal byte strings from the
            // CMap stream and the dictionary decode to equal text.
            return GraphHolder.Decode2(GlyphHolder.GetEncoding(GlyphHolder.Slot1), registry.GetData(), GraphHolder.Secondary);
        }

        internal override string ReadFromFontDictionary(TreeNode systemInfo)
        {
            BlobNode registry = systemInfo.GetString(CacheKey.Registry);
            return GraphHolder.Decode2(GlyphHolder.GetEncoding(GlyphHolder.Slot1), registry.GetData(), GraphHolder.Secondary);
        }

        internal override bool ValuesMatch(string fontValue, string dictionaryValue)
        {
            // The comparison is passed StringComparison.Ordinal, so the match is character-exact
            // rather than culture-aware.
            return SingletonHolder121.AreEqual(fontValue, dictionaryValue, StringComparison.Ordinal, SingletonHolder121.Instance2);
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424876978);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionFontType0RegistryIsIdentical;

        public override uint UAWeight => 2;
    }
}
