/*
 * Checks each TrueType font the first time text in it appears, per document. The check looks at
 * non-standard fonts whose FontDescriptor has the PDF Nonsymbolic flag set. Such a font fails when
 * it has no Encoding, or has an Encoding dictionary whose BaseEncoding is missing or is neither
 * MacRomanEncoding nor WinAnsiEncoding. An Encoding dictionary with one of those two passes. An
 * Encoding that is not a dictionary, such as a name, reports nothing. The page handler keeps the
 * current page index, which is attached to each reported issue.
 */
using System;
using System.Collections.Generic;
namespace TrueTypeEncodingChecks
{
	internal class NonSymbolicTtFontEncodingCheck : BaseCheck
	{
		/// <summary>
		/// Records which font keys were already examined. The count only grows and is not otherwise
		/// read here.
		/// </summary>
		private Dictionary<FontKey, int> fontUsage;
		/// <summary>
		/// Holds the index from the most recent page event. It assumes page events precede that
		/// page's text events.
		/// </summary>
		private int pageIndex;
		public NonSymbolicTtFontEncodingCheck(CheckRegistry registry)
		{
			RegisterHandlers(registry);
		}
		protected void RegisterHandlers(CheckRegistry registry)
		{
			registry.AddStartHandler(new ActionHandler(OnDocumentStart));
			registry.AddPageHandler(new IndexHandler(SetEncodingIndex));
			registry.Text += new TextChangedHandler(Text);
		}
		private void OnDocumentStart(ContentRoot content)
		{
			fontUsage = new Dictionary<FontKey, int>();
		}
		public void SetEncodingIndex(PageModels.DocumentStartArgs args)
		{
			pageIndex = args.Index;
		}
		public void Text(ITextItem text)
		{
			FontKey key = text.GetState().Font;
			// Only the first text item per font is examined, so each font yields at most one
			// result per document.
			if (!fontUsage.ContainsKey(key))
			{
				try
				{
					if (!key.IsStandardFont())
					{
						PdfDictionaries.PdfDictionary fontDictionary = key.GetFont().GetDictionary();
						if (fontDictionary.GetName(PdfKeys.KeyNames.Subtype).Symbol == PdfKeys.KeyNames.TrueType)
						{
							PdfDictionaries.PdfDictionary descriptor = fontDictionary.GetDictionary(PdfKeys.KeyNames.FontDescriptor);
							// Bit 0x20 is the Nonsymbolic flag. For example, Flags 32 gives 32 &
							// 0x20 = 32, so the font is checked, while Flags 4 gives 0 and the
							// font is skipped. A missing descriptor also skips the font.
							if (descriptor != null && ((uint)descriptor.GetInt(PdfKeys.KeyNames.Flags) & 0x20u) != 0)
							{
								PdfCore.IElement value = fontDictionary.Get(PdfKeys.KeyNames.Encoding);
								if (value == null)
								{
									ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailNonSymbolicTTFontContainsEncoding, pageIndex, text.GetBoundingBox(), text));
								}
								else if (value.IsDictionary())
								{
									PdfDictionaries.PdfDictionary encodingDictionary = value.AsDictionary();
									// A dictionary without BaseEncoding falls to the failure in
									// the else branch below.
									if (encodingDictionary.Get(PdfKeys.KeyNames.BaseEncoding) != null)
									{
										PdfKeys.KeyNames symbol = encodingDictionary.GetName(PdfKeys.KeyNames.BaseEncoding).Symbol;
										if (symbol == PdfKeys.KeyNames.MacRomanEncoding || symbol == PdfKeys.KeyNames.WinAnsiEncoding)
										{
											ReportPass();
										}
										else
										{
											ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailNonSymbolicTTFontContainsEncoding, pageIndex, text.GetBoundingBox(), text));
										}
									}
									else
									{
										ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailNonSymbolicTTFontContainsEncoding, pageIndex, text.GetBoundingBox(), text));
									}
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}
				// The key is recorded after the try/catch even if examining the font threw an
				// exception, so a font that fails to parse is never retried and never reported.
				fontUsage.Add(key, 1);
			}
			else
			{
				fontUsage[key]++;
			}
		}
		public override bool IsApplicable()
		{
			return true;
		}
		public override string GetTestId()
		{
			return Localization.StringResources.GetString(112632);
		}
		public override string GetCaption()
		{
			return Assets.Matterhorn.Properties.Resources.CheckCaptionNonSymbolicTTFontContainsEncoding;
		}
	}
}
