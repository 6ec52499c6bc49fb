using System;
using System.Collections.Generic;
using System.Text;
using CaptionedMessages;
using fPxkgY6XuyrTgGk3bIO;
using G04BCVpp6vExWe9rWZb;
using gFlqkQozb3d08iotQRV;
using HfxcRMTYyU9xHyTPxgu;
using hKN4Qt6MJXBROsEgqIr;
using Localization;
using lpodmr144CoEvKj8eU7;
using okgb3rAXBXlgOi8Fle2;
using PageModels;
using PdfDictionaries;
using PdfKeys;
using piHGV2AO1JBynbAPdy5;
using tnikXbAoORyaiiNZoEW;


namespace SymbolicTrueTypeFontChecks
{
    /// <summary>
    /// Reports text drawn with a font that is not embedded, is TrueType, has a descriptor marking
    /// it symbolic, and has an Encoding entry. Each font is evaluated only once per document, on
    /// its first use.
    /// </summary>
    internal class SymbolicTrueTypeFontCheck : BaseCheck
    {
        /// <summary>
        /// Font lookup.
        /// </summary>
        private Dictionary<FontKey, Int32> fontUsage;


        /// <summary>
        /// Current page index.
        /// </summary>
        private Int32 pageIndex;


        /// <summary>
        /// Class constructor. 
        /// </summary>
        /// <param name="inspector"></param>
        public SymbolicTrueTypeFontCheck(CheckRegistry inspector)
        {
            this.RegisterHandlers(inspector);
        }


        /// <summary>
        /// Customizes dispatch loop.
        /// </summary>
        /// <param name="inspector"></param>
        protected void RegisterHandlers(CheckRegistry inspector)
        {
            // fontUsage is created at document start, and Text dereferences it, so that event must
            // come before any text.
            inspector.AddDocumentStartHandler(new ActionHandler(OnDocumentStart));
            inspector.AddPageStartHandler(new IndexHandler(UpdatePageIndex));

            // count font usage
            inspector.Text += new TextChangedHandler(Text);
        }


        /// <summary>
        /// Document start event handler.
        /// </summary>
        private void OnDocumentStart(ContentRoot a)
        {
            // Reset per document, so fonts seen in an earlier document are evaluated again.
            fontUsage = new Dictionary<FontKey, Int32>();
        }


        /// <summary>
        /// Updates the current page index.
        /// </summary>
        public void UpdatePageIndex(DocumentStartArgs a)
        {
            pageIndex = a.Index;
        }


        /// <summary>
        /// Text handler. 
        /// </summary>
        /// <param name="text"></param>
        public void Text(ITextItem text)
        {
            FontKey font = text.GetTextState().Font;

            // Only the first use of a font is evaluated. A font yields at most one issue, at the
            // page and location of that first use.
            if (!fontUsage.ContainsKey(font))
            {
                try
                {
                    if (!font.IsEmbedded()) // ignore embedded fonts
                    {
                        PdfDictionary f = font.GetFontReference().ResolveDictionary();
                        // Subtype is compared by symbol reference, like the other name checks.
                        if (Object.ReferenceEquals(f.GetName(KeyNames.Subtype).Symbol, KeyNames.TrueType))
                        {
                            PdfDictionary descriptor = f.GetDictionary(KeyNames.FontDescriptor);
                            // Value 4 is the Symbolic bit of the PDF font descriptor Flags. A font
                            // without a descriptor, or one not flagged symbolic, is neither passed
                            // nor reported.
                            if (descriptor != null && (((Int32)descriptor.GetNumber(KeyNames.Flags) & 4) > 0))
                                if (f.GetValue(KeyNames.Encoding) == null)
                                {
                                    // Passes only when no Encoding entry exists. A present
                                    // Encoding raises the error below.
                                    MarkPassed();
                                }
								else
								{
									this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailSymbolicTTFontContainsNoEncoding, pageIndex, text.GetLocation(), text));
								}
                        }
                    }
                }
                catch (Exception) // catch all decoding errors
                {
                    // ignore font
                }

                // The font is recorded even when evaluation threw. A font that fails to decode is
                // therefore not retried on later text.
                fontUsage.Add(font, 1);
            }
            else
            {
                fontUsage[font] += 1;
            }
        }


        /// <summary>
        /// Gets value, stating whether the check always applies.
        /// </summary>
        /// <returns></returns>
        public override Boolean AlwaysApplies()
        {
            return true;
        }


        /// <summary>
        /// Gets check instance ID.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckName()
        {
            return StringResources.GetString(113934);
        }


        /// <summary>
        /// Gets check instance caption.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionSymbolicTTFontContainsNoEncoding;
        }
    }
}
