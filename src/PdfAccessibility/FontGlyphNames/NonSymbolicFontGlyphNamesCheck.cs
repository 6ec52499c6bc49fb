/*
 * Checks fonts one at a time: a non-embedded TrueType font with bit 0x20 set in its descriptor
 * Flags and a Differences array in its encoding dictionary may name only glyphs found in the
 * standard glyph-name table. OnText runs for each text run and takes the font from the run's host.
 * Fonts already recorded in checkedFonts are skipped, so each font is judged at most once however
 * many runs use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using CheckVisitors;
using FontModels;
using NodeModel;
using ObjectTree;
using PdfIntegers;
using PdfNames;
using FormattedTexts;

namespace PdfAccessibility.FontGlyphNames
{
    internal class NonSymbolicFontGlyphNamesCheck : PdfCheckBase
    {
        /// <summary>
        /// Fonts already judged or skipped. List.Contains searches it linearly, so lookups grow
        /// with the number of distinct fonts.
        /// </summary>
        private readonly List<FontBase> checkedFonts;

        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831696206);
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionNonSymbolicTTFontContainsOnlyAdobeGlyphNames;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2u;
            }
        }

        public NonSymbolicFontGlyphNamesCheck()
        {
            checkedFonts = new List<FontBase>();
        }

        public override void OnText(FormattedText a)
        {
            FontBase font = a.GetHost().Font;
            if (checkedFonts.Contains(font))
            {
                return;
            }

            try
            {
                // Embedded fonts end the check without a pass or failure, and are still recorded
                // in finally.
                if (font.IsEmbedded())
                {
                    return;
                }

                TreeNode fontDictionary = font.Descriptor.GetRootRecord();
                // If any entry in this chain is missing or of the wrong node type, or the flag bit
                // is clear, the font gets no result. The pattern variables, differences included,
                // are only assigned when the whole chain holds.
                if (!((fontDictionary.GetChild(CacheKey.Subtype) as PdfName)?.Symbol == CacheKey.TrueType && (fontDictionary.GetChild(CacheKey.FontDescriptor) is TreeNode fontDescriptor) && (fontDescriptor.GetChild(CacheKey.Flags) is PdfInteger flags) && (flags.GetIntValue() & 0x20) != 0 && (fontDictionary.GetChild(CacheKey.Encoding) is TreeNode encoding) && (encoding.GetChild(CacheKey.Differences) is SequenceNode differences)))
                {
                    return;
                }

                IEnumerator<Tree.Core.TreeNode> enumerator = differences.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        PdfName p;
                        // Non-name entries such as the integer codes in the array are skipped.
                        // Each name is split on underscores and every part must be a key of the
                        // table, so 'f_i' passes only if both 'f' and 'i' are keys. The first name
                        // that fails reports the run and stops the scan.
                        if ((p = enumerator.Current as PdfName) != null && !p.Name.Split('_').All(StandardGlyphNames.GlyphName.ByName.ContainsKey))
                        {
                            FailOnContentObject(a, Resources.CheckFailNonSymbolicTTFontContainsOnlyAdobeGlyphNames);
                            return;
                        }
                    }
                }
                finally
                {
                    enumerator?.Dispose();
                }

                IncrementPassed();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after a pass, a failure, an early return or a swallowed exception alike, so
                // a font whose dictionary throws is not tried again.
                checkedFonts.Add(font);
            }
        }
    }
}
