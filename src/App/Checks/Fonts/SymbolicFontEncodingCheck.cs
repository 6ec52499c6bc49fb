/*
 * Examines the font behind each text run once, skipping embedded fonts and fonts that are not
 * TrueType with the Symbolic flag set. For those left, a font dictionary without an Encoding entry
 * records a pass, and one with an Encoding entry records a failure on the text.
 */
using System;
using System.Collections.Generic;
using CheckVisitors;
using FENREZA.Matterhorn.Properties;
using PdfNames;
using App.Caching2;
using ObjectTree;
using PdfIntegers;
using FontModels;
using FormattedTexts;

namespace App.Checks.Fonts
{
    internal class SymbolicFontEncodingCheck : PdfCheckBase
    {
        /// <summary>
        /// Fonts already examined. The finally block adds every font that entered the try, skipped
        /// ones included, so later text in the same font returns at once.
        /// </summary>
        private readonly List<FontBase> checkedFonts;

        public override string Id => "07-001";
        public override string Caption => Resources.CheckCaptionSymbolicTTFontContainsNoEncoding;
        public override uint UAWeight => 2;

        public SymbolicFontEncodingCheck()
        {
            checkedFonts = new List<FontBase>();
        }

        public override void OnText(FormattedText text)
        {
            var fontMapping = text.GetHost().Font;
            if (checkedFonts.Contains(fontMapping))
            {
                return;
            }

            try
            {
                if (fontMapping.IsEmbedded())
                {
                    return;
                }

                var fontDictionary = fontMapping.Descriptor.GetRootRecord();
                if (fontDictionary.GetChild(CacheKey.Subtype) is not PdfName subtype ||
                    subtype.Symbol != CacheKey.TrueType)
                {
                    //check only TrueType fonts
                    return;
                }

                // Bit value 4 of the descriptor's Flags is the Symbolic flag in a PDF font
                // descriptor. A missing descriptor, missing Flags or a clear bit ends the check
                // with no result.
                if (fontDictionary.GetChild(CacheKey.FontDescriptor) is not TreeNode descriptorD ||
                    descriptorD.GetChild(CacheKey.Flags) is not PdfInteger flags ||
                    (flags.GetIntValue() & 4) == 0)
                {
                    return;
                }

                if (fontDictionary.GetChild(CacheKey.Encoding) == null)
                {
                    IncrementPassed();
                }
                else
                {
                    FailOnContentObject(text,
                        Resources.CheckFailSymbolicTTFontContainsNoEncoding
                    );
                }
            }
            catch
            {
                // Any exception ends the check with no result, and finally still records the font
                // so it is not tried again.
                return;
            }
            finally
            {
                checkedFonts.Add(fontMapping);
            }
        }
    }
}
