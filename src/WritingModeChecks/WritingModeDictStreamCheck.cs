/*
 * For each embedded font met in text, compares two values: the WMode integer in the dictionary of
 * the stream stored under the font descriptor's Encoding key, and the writing mode parsed from
 * that stream's decoded contents. A match counts a pass and a mismatch fails the text object. Each
 * font is examined at most once per check instance.
 */
using FENREZA.Matterhorn;
using App.Caching2;
using Buffers;
using CheckVisitors;
using DocumentRecords;
using FontModels;
using PdfIntegers;
using PdfEncodedStreams;
using FormattedTexts;
using System;
using System.Collections.Generic;
using Properties = FENREZA.Matterhorn.Properties;

namespace WritingModeChecks
{
    internal class WritingModeDictStreamCheck : PdfCheckBase
    {
        /// <summary>
        /// Holds the fonts already handled. It is kept across OnText calls, so later text in the
        /// same font is skipped.
        /// </summary>
        private readonly List<FontBase> inspectedFonts = new List<FontBase>();

        public override void OnText(FormattedText a)
        {
            var font = a.GetHost().Font;
            // Non-embedded fonts return before the try block, so they are never added to the list.
            if (!font.IsEmbedded() || inspectedFonts.Contains(font))
                return;

            try
            {
                var file2 = font.Descriptor.GetRootRecord().GetChild(CacheKey.Encoding) as PdfEncodedStream;
                if (file2 == null)
                    return;

                using (var file2StreamCopy = new ByteBuffer(file2.GetDecodedData()))
                {
                    var file2dict = RecordParser.ReadDocument(file2StreamCopy);
                    var file1dict = file2.GetStreamDictionary().GetChild(CacheKey.WMode) as PdfInteger;
                    // A missing or non-integer WMode counts as 0; e.g. no entry together with a
                    // stream mode of 1 gives a failure.
                    var file1Hmode = file1dict != null ? file1dict.GetIntValue() : 0;
                    var file2Hmode = file2dict.WritingMode;

                    if (file1Hmode == file2Hmode)
                        IncrementPassed();
                    else
                        FailOnContentObject(a, Properties.Resources.CheckFailWModeInDictAndStreamIdentical);
                }
            }
            catch
            {}
            finally
            {
                // This runs after a pass, a failure, an early return or a swallowed exception
                // alike, so a font is never retried.
                inspectedFonts.Add(font);
            }
        }

        public override string Id
        {
            get { return "WarichuWModeCheck"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWModeInDictAndStreamIdentical; }
        }

        public override uint UAWeight
        {
            get { return 1; }
        }
    }
}
