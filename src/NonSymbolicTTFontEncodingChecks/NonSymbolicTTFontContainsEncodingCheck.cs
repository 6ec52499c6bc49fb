/*
 * Checks, once per font, that a non-embedded TrueType font with flag value 32 set carries an
 * acceptable encoding. The font is looked up from each text run's host. Tests run in order:
 * Encoding present, then an Encoding dictionary, then BaseEncoding present, then a BaseEncoding of
 * MacRomanEncoding or WinAnsiEncoding. Each stage that succeeds counts a pass, so one font can add
 * up to three passes.
 */
using System.Collections.Generic;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using FontModels;
using PdfIntegers;
using PdfNames;

namespace NonSymbolicTTFontEncodingChecks
{
	internal class NonSymbolicTTFontContainsEncodingCheck : CheckVisitors.PdfCheckBase
	{
		private readonly List<FontBase> checkedFonts;

		public override void OnText(FormattedTexts.FormattedText a)
		{
			FontBase font = a.GetHost().Font;

			// Fonts already evaluated are skipped. The List lookup is a linear search.
			if (checkedFonts.Contains(font))
			{
				return;
			}

			try
			{
				if (font.IsEmbedded())
				{
					return;
				}

				ObjectTree.TreeNode fontDictionary = font.Descriptor.GetRootRecord();

				if ((fontDictionary.GetChild(CacheKey.Subtype) as PdfName)?.Symbol != CacheKey.TrueType)
				{
					return;
				}

				ObjectTree.TreeNode fontDescriptor = fontDictionary.GetChild(CacheKey.FontDescriptor) as ObjectTree.TreeNode;
				PdfInteger flags = fontDescriptor?.GetChild(CacheKey.Flags) as PdfInteger;

				// A missing FontDescriptor or Flags entry, or Flags without 32, puts the font out
				// of scope.
				if (flags == null || (flags.GetIntValue() & 32) == 0)
				{
					return;
				}

				Tree.Core.TreeNode encoding = fontDictionary.GetChild(CacheKey.Encoding);

				// A missing Encoding fails, but an Encoding that is not a dictionary, such as a
				// name, returns with no pass or failure.
				if (encoding == null)
				{
					FailOnContentObject(a, Resources.CheckFailNonSymbolicTTFontContainsEncoding);

					return;
				}

				ObjectTree.TreeNode encodingDictionary = encoding as ObjectTree.TreeNode;

				if (encodingDictionary == null)
				{
					return;
				}

				IncrementPassed();
				Tree.Core.TreeNode baseEncoding = encodingDictionary.GetChild(CacheKey.BaseEncoding);

				if (baseEncoding == null)
				{
					FailOnContentObject(a, Resources.CheckFailNonSymbolicTTFontContainsEncoding);

					return;
				}

				IncrementPassed();
				PdfName baseEncodingName = baseEncoding as PdfName;

				if (baseEncodingName == null)
				{
					return;
				}

				// Any other name fails. A BaseEncoding that is not a name gets no further verdict.
				if (baseEncodingName.Symbol == CacheKey.MacRomanEncoding ||
					baseEncodingName.Symbol == CacheKey.WinAnsiEncoding)
				{
					IncrementPassed();
				}
				else
				{
					FailOnContentObject(a, Resources.CheckFailNonSymbolicTTFontContainsEncoding);
				}
			}
			catch
			{
				// Any exception while reading the font dictionaries silently ends the check for
				// that font.
				return;
			}
			finally
			{
				// This runs on every path inside try, including early returns and exceptions. As a
				// result, embedded, skipped and failed fonts are all recorded and never rechecked.
				checkedFonts.Add(font);
			}
		}

		#region .ctor

		public NonSymbolicTTFontContainsEncodingCheck()
		{
			checkedFonts = new List<FontBase>();
		}
		#endregion

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426237813);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNonSymbolicTTFontContainsEncoding;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 2u;
			}
		}
	}
}
