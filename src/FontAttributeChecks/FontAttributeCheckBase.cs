/*
 * Shared base for checks that compare one attribute of an embedded font's CMap against the
 * CIDSystemInfo of its first descendant font. OnText reads the CMap-side value from the font's
 * Encoding: a predefined CMap name goes through ReadFromInstalledFont, and an embedded CMap stream
 * goes through ReadFromType0Font. It then reads the matching value with ReadFromFontDictionary and
 * passes or fails the text by ValuesMatch. Subclasses supply these four hooks, and each font is
 * evaluated at most once, as tracked in reportedFonts.
 */
using System.Collections.Generic;
using App.Caching2;
using CheckVisitors;
using FontModels;
using ObjectTree;
using PdfNames;

namespace FontAttributeChecks
{
    internal abstract class FontAttributeCheckBase<TValue> : PdfCheckBase
    {
        private readonly List<FontBase> reportedFonts;

        private readonly string failMessage;

        internal abstract TValue ReadFromInstalledFont(PdfName encodingName);

        internal abstract TValue ReadFromType0Font(PdfEncodedStreams.PdfEncodedStream encodingStream);

        internal abstract TValue ReadFromFontDictionary(TreeNode systemInfo);

        internal abstract bool ValuesMatch(TValue fontValue, TValue dictionaryValue);

        protected FontAttributeCheckBase(string failMessage)
        {
            this.reportedFonts = new List<FontBase>();
            this.failMessage = failMessage;
        }

        public sealed override void OnText(FormattedTexts.FormattedText text)
        {
            FontBase font = text.GetHost().Font;
            // Unembedded fonts are skipped without being recorded.
            if (!font.IsEmbedded() || this.reportedFonts.Contains(font))
            {
                return;
            }

            // Any exception, including one thrown by a subclass hook, ends the evaluation
            // silently. The finally block still records the font, so it is not retried.
            try
            {
                TreeNode fontDictionary = font.Descriptor.GetRootRecord();
                Tree.Core.TreeNode encoding = fontDictionary.GetChild(CacheKey.Encoding);
                object fontValue = null;
                if (encoding is PdfName encodingName)
                {
                    // Identity-H and Identity-V are not looked up, so fontValue stays null and the
                    // font is recorded with neither a pass nor a failure.
                    if (encodingName.Symbol != CacheKey.IdentityH && encodingName.Symbol != CacheKey.IdentityV)
                    {
                        fontValue = this.ReadFromInstalledFont(encodingName);
                    }
                }
                else if (encoding is PdfEncodedStreams.PdfEncodedStream encodingStream)
                {
                    fontValue = this.ReadFromType0Font(encodingStream);
                }

                // A null result, or an Encoding that is neither a name nor a stream, leaves
                // nothing to compare, so the method returns without a verdict. With TValue as
                // int?, a null also fails this type test.
                if (!(fontValue is TValue programValue))
                {
                    return;
                }

                // Only the first descendant font's CIDSystemInfo is read.
                TreeNode systemInfo = fontDictionary.GetArray(CacheKey.DescendantFonts).GetDictionaryChild(0).GetNode(CacheKey.CIDSystemInfo);
                TValue dictionaryValue = this.ReadFromFontDictionary(systemInfo);
                if (this.ValuesMatch(programValue, dictionaryValue))
                {
                    this.IncrementPassed();
                }
                else
                {
                    this.FailOnContentObject(text, this.failMessage);
                }
            }
            catch
            {
            }
            finally
            {
                this.reportedFonts.Add(font);
            }
        }
    }
}
