/*
 * Checks embedded fonts met in text for a usable CIDToGIDMap in their first descendant font, only
 * for descendants of subtype CIDFontType2. Each font is judged once: fontsLoaded records it after
 * the attempt, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using FontModels;
using PdfNames;

namespace Type2FontCidToGidCheck
{
    class Type2FontCidToGidRule : CheckVisitors.PdfCheckBase
    {


        /// <summary>
        /// Fonts already examined, including those skipped as another subtype or abandoned on an
        /// exception.
        /// </summary>
        private readonly List<FontBase> fontsLoaded;

        public Type2FontCidToGidRule()
        {
            fontsLoaded = new List<FontBase>();
        }

        public override string Id => BaseId + "-1";

        public override string Caption => Resources.CheckCaptionFontType2HasCIDToGIDMap;

        public override uint UAWeight => 2;


        public override void OnText(FormattedTexts.FormattedText arg)
        {
            var curFont = arg.GetHost().Font;

            // Non-embedded fonts return before the try block, so they are never recorded and are
            // simply skipped again on every later text object.
            if (curFont.IsEmbedded() == false || fontsLoaded.Contains(curFont))
                return;

            try
            {
                // If any step of this lookup throws, the catch ends the check for this font with
                // no pass or failure.
                var cidFont = curFont.Descriptor.GetRootRecord().GetArray(CacheKey.DescendantFonts).GetDictionaryChild(0);

                if (cidFont.GetName(CacheKey.Subtype).Symbol != CacheKey.CIDFontType2)
                    return ;

                var cidToGidMap = cidFont.GetChild(CacheKey.CIDToGIDMap);
                var nameObject = cidToGidMap as PdfName;

                // A stream or the name Identity passes; any other value, including an absent
                // entry, fails once on the current text object.
                if (cidToGidMap is PdfEncodedStreams.PdfEncodedStream || (nameObject != null && nameObject.Symbol == CacheKey.Identity))
                {
                    // the check is ok
                    IncrementPassed();
                    return;
                }

                // a font is used for extracting text but doesn't have a usable cidtogid map
                FailOnContentObject(arg, Resources.CheckFailFontType2HasCIDToGIDMap);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Runs after every exit from the try, including the early return for other
                // subtypes, so no font is examined twice.
                fontsLoaded.Add(curFont);
            }

        }


    }
}
