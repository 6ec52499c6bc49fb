/*
 * Reports, for each text run drawn in a visible rendering mode, whether its font has an embedded
 * font program, and judges each font at most once per check instance. OnText filters out invisible
 * text and fonts already judged, then IsFontEmbedded branches on the font dictionary's Subtype to
 * one helper per font type. The Type3 helper calls IsFontEmbedded again for each font in the Type3
 * font's own resources. The reportedFonts list is the only state, and it is shared across calls,
 * so a font that failed once is not reported again on later text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Caching2;
using CheckVisitors;
using FontModels;
using ObjectTree;
using PdfFontBases;
using TextRendering;

namespace EmbeddedFontChecks
{
    /// <summary>
    /// There is no content that uses unembedded fonts (text showing operators when the current font dictionary does not contain a valid FontFile, FontFile2 or FontFile3 entry).
    /// </summary>
    internal class FontsEmbeddedCheck : PdfCheckBase
    {
        /// <summary>
        /// Fonts already judged. The list is filled in the finally block, so a font whose check
        /// threw is not retried either.
        /// </summary>
        private readonly List<FontBase> reportedFonts;

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878041388);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionFontsAreEmbedded;

        public override uint UAWeight => 2;

        public FontsEmbeddedCheck()
        {
            this.reportedFonts = new List<FontBase>();
        }

        public override void OnText(FormattedTexts.FormattedText text)
        {
            FontBase pDFFont = text.GetHost().Font;
            // Invisible text returns before the font is recorded, so the same font can still be
            // judged when it later appears in visible text.
            if (text.GetHost().GetRenderingMode() == Alignment.Invisible || this.reportedFonts.Contains(pDFFont))
            {
                return;
            }

            // Any exception while reading the font structure ends the check for this font
            // silently, with neither a pass nor a failure, yet the finally block still records the
            // font.
            try
            {
                if (this.IsFontEmbedded(pDFFont))
                {
                    this.IncrementPassed();
                }
                else
                {
                    this.FailOnContentObject(text, FENREZA.Matterhorn.Properties.Resources.CheckFailFontsAreEmbedded);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.reportedFonts.Add(pDFFont);
            }
        }

        /// <summary>
        /// Subtypes other than Type0, Type1, Type3 and TrueType count as embedded. For example, a
        /// Type1 font goes to CheckType1, while a font with any other subtype reaches the last line
        /// and returns true without any stream being inspected.
        /// </summary>
        private bool IsFontEmbedded(FontBase font)
        {
            TreeNode obj4Font = font.Descriptor.GetRootRecord();
            CacheKey subtype = obj4Font.GetName(CacheKey.Subtype).Symbol;
            if (subtype == CacheKey.Type0)
            {
                return this.CheckType0(obj4Font);
            }

            if (subtype == CacheKey.Type1)
            {
                return this.CheckType1(obj4Font);
            }

            if (subtype == CacheKey.Type3)
            {
                return this.CheckType3(obj4Font);
            }

            // The or short-circuits, so every non-TrueType subtype yields true before
            // CheckTrueType is called.
            return subtype != CacheKey.TrueType || this.CheckTrueType(obj4Font);
        }

        private bool CheckType0(TreeNode obj4Font)
        {
            // Only the first entry of DescendantFonts is inspected.
            TreeNode obj4Descendant = obj4Font.GetArray(CacheKey.DescendantFonts).GetDictionaryChild(0);
            TreeNode fontDescriptor = obj4Descendant.GetNode(CacheKey.FontDescriptor);
            CacheKey subtype = obj4Descendant.GetName(CacheKey.Subtype).Symbol;
            if (subtype == CacheKey.CIDFontType0)
            {
                Tree.Core.TreeNode fontFile3 = fontDescriptor.GetChild(CacheKey.FontFile3);
                // The entry must be present and pass IsKeyed. A present entry that fails IsKeyed
                // counts as not embedded.
                return fontFile3 != null && fontFile3.IsKeyed();
            }

            if (subtype == CacheKey.CIDFontType2)
            {
                Tree.Core.TreeNode fontFile2 = fontDescriptor.GetChild(CacheKey.FontFile2);
                return fontFile2 != null && fontFile2.IsKeyed();
            }

            // Descendant subtypes other than CIDFontType0 and CIDFontType2 are accepted as
            // embedded.
            return true;
        }

        private bool CheckType1(TreeNode obj4Font)
        {
            TreeNode fontDescriptor = obj4Font.GetNode(CacheKey.FontDescriptor);
            Tree.Core.TreeNode fontFile = fontDescriptor?.GetChild(CacheKey.FontFile);
            Tree.Core.TreeNode fontFile3 = fontDescriptor?.GetChild(CacheKey.FontFile3);
            // With neither FontFile nor FontFile3 present, which includes a missing
            // FontDescriptor, the font is unembedded.
            if (fontFile == null && fontFile3 == null)
            {
                return false;
            }

            // Either stream is enough. For example, FontFile absent with FontFile3 present and
            // keyed gives true.
            return fontFile != null && fontFile.IsKeyed() || fontFile3 != null && fontFile3.IsKeyed();
        }

        private bool CheckType3(TreeNode obj4Font)
        {
            TreeNode resources = obj4Font.GetNode(CacheKey.Resources);
            TreeNode fonts = resources?.GetNode(CacheKey.Font);
            // A Type3 font without a Resources Font dictionary has no nested fonts to examine and
            // passes.
            if (fonts == null)
            {
                return true;
            }

            // Every nested font must be embedded. All stops at the first one that is not, and an
            // empty Font dictionary passes.
            return fonts.GetKeys()
                .Select(key => fonts.GetNode(key))
                .Select(fontNode => PdfFontBase.CreateFromPOS(fontNode))
                .Select(pdFont => FontBase.FromDescriptor(pdFont))
                .All(this.IsFontEmbedded);
        }

        private bool CheckTrueType(TreeNode obj4Font)
        {
            Tree.Core.TreeNode fontFile2 = obj4Font.GetNode(CacheKey.FontDescriptor).GetChild(CacheKey.FontFile2);
            return fontFile2 != null && fontFile2.IsKeyed();
        }
    }
}
