/*
 * Checks, once per composite font, that the WMode entry in the dictionary of an embedded Encoding
 * CMap stream matches the writing mode parsed from the CMap program itself. The constructor
 * subscribes three callbacks on the registry: a root callback that clears the per-font counts, a
 * page callback that records the current page index for failure messages, and the text callback
 * that does the comparison. The text callback relies on the root callback having run first,
 * because the count dictionary is only created there.
 */
namespace FontValidation
{
    #region Using Directives 
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using hKN4Qt6MJXBROsEgqIr;
    using lpodmr144CoEvKj8eU7;
    using okgb3rAXBXlgOi8Fle2;
    using tnikXbAoORyaiiNZoEW;
    using gFlqkQozb3d08iotQRV;
    using PageModels;
    using fPxkgY6XuyrTgGk3bIO;
    using HfxcRMTYyU9xHyTPxgu;
    using PdfCore;
    using PdfKeys;
    using PdfRefs;
    using PdfStreams;
    using AXErybcw9gS27VeTEWV;
    using CaptionedMessages;
    using G04BCVpp6vExWe9rWZb;
    using Assets.Matterhorn.Properties;
    using Localization;
    #endregion

    internal class FontWritingModeCheck : BaseCheck
    {
        #region Fields 
        /// <summary>
        /// Composite fonts seen since the last root callback, with how many text items used each;
        /// only a font's first text item triggers the CMap comparison.
        /// </summary>
        private Dictionary<FontKey, int> fontCounts;
        private int pageIndex;
        #endregion

        #region Constructors 
        public FontWritingModeCheck(CheckRegistry consecutiveCheckSet)
        {
            #region Constructor code 
            RegisterHandlers(consecutiveCheckSet);
            #endregion
        }
        #endregion

        #region Methods 
        protected void RegisterHandlers(
          CheckRegistry a)
        {
            a.AddRootHandler(ResetFontCounts);
            a.AddPageHandler(SetPageIndex);
            a.Text += Text;
        }

        #region Callbacks 
        private void ResetFontCounts(ContentRoot a)
        {
            fontCounts = new Dictionary<FontKey, int>();
        }

        public void SetPageIndex(DocumentStartArgs a)
        {
            pageIndex = a.Index;
        }

        public void Text(ITextItem text)
        {
            var font = text.GetGraphicsState().Font;
            if (font.IsComposite())
            {
                if (!fontCounts.ContainsKey(font))
                {
                    try
                    {
                        // If one exists, the WMode in the stream dictionary of the embedded 
                        // Encoding CMap must be identical to that of the CMap program 
                        var cmap = font.GetFontObject().GetDictionary().Get(KeyNames.Encoding);
                        // Any Encoding entry that is not a stream is skipped, with neither Pass
                        // nor Fail.
                        if (cmap.IsStream())
                        {
                            var fontFile = cmap.AsStream();
                            var f = CMapParser.Parse(new DataStream(fontFile.GetData()));
                            var o = fontFile.GetStreamDictionary().GetNumber(KeyNames.WMode);
                            // A missing WMode counts as 0. For example, a stream without WMode
                            // whose parsed CMap has writing mode 1 gives 0 != 1, so the check
                            // fails.
                            if (((ObjectBase)o != null ? o.GetInt() : 0) == f.WritingMode)
                                Pass();
                            else
                                Fail(new CaptionedMessage(
              IssueSeverity.Error,
              Resources.CheckFailWModeInDictAndStreamIdentical,
              pageIndex, text.GetContext(), text));
                        }
                    }
                    catch (Exception)
                    {
                        //do nothing 
                    }
                    // The font is recorded even when reading or parsing threw, so a font whose
                    // CMap could not be read is not retried for later text items.
                    fontCounts.Add(font, 1);
                }
                else
                    fontCounts[font]++;
            }
        }
        #endregion

        /// <summary> 
        /// Should the check be run? 
        /// </summary> 
        /// <returns>always true</returns> 
        public override bool ShouldRun()
        {
            return true;
        }

        /// <summary> 
        /// Get check id 
        /// </summary> 
        /// <returns>check id corresponding to the rule</returns> 
        public override string GetCheckId()
        {
            return StringResources.GetString(114474);
        }

        /// <summary> 
        /// Get check caption 
        /// </summary> 
        /// <returns>check caption corresponding to the rule</returns> 
        public override string GetCaption()
        {
            return Resources.CheckCaptionWModeInDictAndStreamIdentical;
        }
        #endregion
    }
}
