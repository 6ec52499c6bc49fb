/*
 * Converts between text, one-byte character codes, glyph values and raw bytes for a simple font in
 * which each code takes exactly one byte. The byte, code and glyph conversions are direct one-byte
 * wrappers. Text conversions go through TryCharToGlyph and TryGlyphToChars, which try three
 * sources in turn: a parsed ToUnicode stream, glyph names from a Differences encoding, and the
 * base encoding. Each composite Try method chains two single-step conversions and succeeds only if
 * both steps do. BuildToUnicodeMap uses the same name-to-text logic to write a ToUnicode CMap for
 * codes 0 to 255 onto the font descriptor, so later lookups can read it from that stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using DifferencesEncodings;
using NamedEncodings;
using Crypto.Core;
using StandardGlyphNames;
using Reflection.EnumNames;
using PdfNames;
using FontEncodings;
using FontModels;

namespace PdfFontEncodings {
	internal abstract class PdfTextEncoding : FontModels.FontBase {
		protected CMapModel.CMap glyphList;

		private bool embedded;

		/// <summary>
		/// Supplies the encoding that the Encoding property uses when the font dictionary names
		/// none, or when its Differences encoding has no BaseEncoding.
		/// </summary>
		protected abstract FontEncoding GetFallbackEncoding();

		public override bool IsEmbedded() {
			return this.embedded;
		}

		protected override void SetEmbedded(bool a) {
			this.embedded = a;
		}

		/// <summary>
		/// Each input byte becomes its own one-byte glyph, so this conversion cannot fail and
		/// always returns true.
		/// </summary>
		public override bool TryBytesToGlyphs(byte[] a, out Primitives.ByteNumber[] b) {
			b = new Primitives.ByteNumber[a.Length];
			for (int i = 0; i < a.Length; i++) {
				b[i] = new Primitives.ByteNumber(a, i, 1);
			}
			return true;
		}

		/// <summary>
		/// Codes are wrapped with width 1 and are not range-checked here; the 255 limit is enforced
		/// only in TryCodeToBytes.
		/// </summary>
		public override bool TryCodesToGlyphs(uint[] a, out Primitives.ByteNumber[] b) {
			b = new Primitives.ByteNumber[a.Length];
			for (int i = 0; i < a.Length; i++) {
				b[i] = new Primitives.ByteNumber(a[i], 1);
			}
			return true;
		}

		public override bool TryCodeToGlyph(uint a, out Primitives.ByteNumber b) {
			b = new Primitives.ByteNumber(a, 1);
			return true;
		}

		/// <summary>
		/// Keeps converting after a character fails, so every position is filled; the result is
		/// false if any character failed.
		/// </summary>
		public override bool TryStringToGlyphs(string a, out Primitives.ByteNumber[] b) {
			bool result = true;
			b = new Primitives.ByteNumber[a.Length];
			for (int i = 0; i < a.Length; i++) {
				if (!this.TryCharToGlyph(a[i], out b[i])) {
					result = false;
				}
			}
			return result;
		}

		public override bool TryCharToGlyph(char a, out Primitives.ByteNumber b) {
			if (this.fontDescriptor.ToUnicode != null) {
				// The ToUnicode stream is parsed on first use and kept in cache, which
				// TryGlyphToChars shares; later calls do not re-read the stream.
				if (this.cache == null) {
					this.cache = DocumentRecords.RecordParser.ReadDocument(new Buffers.ByteBuffer(this.fontDescriptor.ToUnicode.Stream().GetDecodedData()));
				}
				return this.cache.TryFromChar(a, out b);
			}
			ushort? num = null;
			// Tries each standard glyph name for this code unit against the Differences table, and
			// the first name that has a code wins.
			foreach (GlyphName glyph in GlyphName.FindAllByCodeUnit(a)) {
				num = this.GetGlyphList()?.GetValue(glyph.Name);
				if (num != null) {
					break;
				}
			}
			if (num == null) {
				// Falls back to the uniXXXX form with four uppercase hex digits; for example, 'é'
				// (U+00E9) is looked up as "uni00E9".
				string name = "uni" + Convert.ToInt32(a).ToString("X4");
				num = this.GetGlyphList()?.GetValue(name);
			}
			if (num != null) {
				// A Differences code above 255 cannot fit in one byte, so the method fails with
				// code 0 and does not fall through to the base encoding.
				if (num.Value > 255) {
					b = new Primitives.ByteNumber(0U, 1);
					return false;
				}
				b = new Primitives.ByteNumber((uint)num.Value, 1);
				return true;
			}
			// A result of -1 means the base encoding has no code for the character, or that no
			// encoding is available.
			int code = (this.Encoding != null) ? this.Encoding.GetCharacterCode(a) : -1;
			if (code != -1) {
				b = new Primitives.ByteNumber((uint)code, 1);
				return true;
			}
			b = new Primitives.ByteNumber(0U, 1);
			return false;
		}

		/// <summary>
		/// Concatenates the bytes of every glyph in order; for this font each glyph contributes one
		/// byte.
		/// </summary>
		public override bool TryGlyphsToBytes(Primitives.ByteNumber[] a, out byte[] b) {
			using (MemoryStream memoryStream = new MemoryStream()) {
				foreach (Primitives.ByteNumber glyph in a) {
					memoryStream.Write(glyph.GetBytes(), 0, glyph.GetBytes().Length);
				}
				b = memoryStream.ToArray();
			}
			return true;
		}

		public override bool TryGlyphToBytes(Primitives.ByteNumber a, out byte[] b) {
			b = new byte[a.GetBytes().Length];
			Array.Copy(a.GetBytes(), b, a.GetBytes().Length);
			return true;
		}

		public override bool TryGlyphsToCodes(Primitives.ByteNumber[] a, out uint[] b) {
			b = new uint[a.Length];
			for (int i = 0; i < a.Length; i++) {
				b[i] = a[i].Decimal;
			}
			return true;
		}

		public override bool TryGlyphToCode(Primitives.ByteNumber a, out uint b) {
			b = a.Decimal;
			return true;
		}

		/// <summary>
		/// The characters are appended even when a glyph fails, so a failed glyph still adds
		/// whatever TryGlyphToChars placed in its output.
		/// </summary>
		public override bool TryGlyphsToString(Primitives.ByteNumber[] a, out string b) {
			bool result = true;
			StringBuilder stringBuilder = new StringBuilder();
			foreach (Primitives.ByteNumber a2 in a) {
				char[] c;
				if (!this.TryGlyphToChars(a2, out c)) {
					result = false;
				}
				stringBuilder.Append(c);
			}
			b = stringBuilder.ToString();
			return result;
		}

		/// <summary>
		/// Tries the ToUnicode map first, then the Differences glyph name, then the base encoding.
		/// </summary>
		public override bool TryGlyphToChars(Primitives.ByteNumber a, out char[] b) {
			if (this.fontDescriptor.ToUnicode != null) {
				if (this.cache == null) {
					this.cache = DocumentRecords.RecordParser.ReadDocument(new Buffers.ByteBuffer(this.fontDescriptor.ToUnicode.Stream().GetDecodedData()));
				}
				char[] array;
				// When the ToUnicode map has no entry for the glyph, control falls through to the
				// name-based lookup below.
				if (this.cache.TryToChars(a, out array)) {
					b = array;
					return true;
				}
			}
			if (this.GetGlyphList() == null) {
				if (this.Encoding != null) {
					return this.Encoding.TryGetGlyphName(a, out b);
				}
				b = new char[1];
				return false;
			} else {
				// The name is reduced to its base before '.' and split on '_' into ligature parts;
				// for example, "f_i.alt" becomes "f" and "i", which yields "fi".
				string text = this.GetGlyphList().GetNameByDecimal(a);
				if (text != null) {
					if (text.IndexOf('.') != -1) {
						text = text.Substring(0, text.IndexOf('.'));
					}
					string[] array2 = text.Split(new char[]
					{
						'_'
					});
					List<char> list = new List<char>();
					string[] array3 = array2;
					for (int i = 0; i < array3.Length; i++) {
						string a2 = array3[i];
						list.AddRange(GlyphNameToChars(a2));
					}
					b = list.ToArray();
					// Success is judged only by the first character, which GlyphNameToChars sets
					// to U+FFFD for a name it cannot resolve.
					return b[0] != '\uFFFD';
				}
				if (this.Encoding != null) {
					return this.Encoding.TryGetGlyphName(a, out b);
				}
				b = new char[1];
				return false;
			}
		}

		/// <summary>
		/// Writes one byte per code and keeps going after a failure, so an out-of-range code leaves
		/// the '?' byte from TryCodeToBytes in its slot.
		/// </summary>
		public override bool TryCodesToBytes(uint[] a, out byte[] b) {
			bool result = true;
			b = new byte[a.Length];
			for (int i = 0; i < a.Length; i++) {
				byte[] array;
				if (!this.TryCodeToBytes(a[i], out array)) {
					result = false;
				}
				b[i] = array[0];
			}
			return result;
		}

		public override bool TryCodeToBytes(uint a, out byte[] b) {
			// Codes that do not fit in a byte are replaced by 63, the ASCII '?', and reported as
			// failures.
			if (a > 255U) {
				b = new byte[]
				{
					63
				};
				return false;
			}
			b = new byte[]
			{
				(byte)a
			};
			return true;
		}

		public override bool TryCodesToString(uint[] a, out string b) {
			bool arg = this.TryCodesToGlyphs(a, out Primitives.ByteNumber[] a2);
			bool arg2 = this.TryGlyphsToString(a2, out b);
			return arg && arg2;
		}

		public override bool TryCodeToChars(uint a, out char[] b) {
			bool arg = this.TryCodeToGlyph(a, out Primitives.ByteNumber a2);
			bool arg2 = this.TryGlyphToChars(a2, out b);
			return arg && arg2;
		}

		public override bool TryBytesToCodes(byte[] a, out uint[] b) {
			b = new uint[a.Length];
			for (int i = 0; i < a.Length; i++) {
				b[i] = (uint)a[i];
			}
			return true;
		}

		public override bool TryStringToCodes(string a, out uint[] b) {
			bool arg = this.TryStringToGlyphs(a, out Primitives.ByteNumber[] a2);
			bool arg2 = this.TryGlyphsToCodes(a2, out b);
			return arg && arg2;
		}

		public override bool TryCharToCode(char a, out uint b) {
			bool arg = this.TryCharToGlyph(a, out Primitives.ByteNumber a2);
			bool arg2 = this.TryGlyphToCode(a2, out b);
			return arg && arg2;
		}

		public override bool TryStringToBytes(string a, out byte[] b) {
			bool arg = this.TryStringToGlyphs(a, out Primitives.ByteNumber[] a2);
			bool arg2 = this.TryGlyphsToBytes(a2, out b);
			return arg && arg2;
		}

		public override bool TryCharToBytes(char a, out byte[] b) {
			bool arg = this.TryCharToGlyph(a, out Primitives.ByteNumber a2);
			bool arg2 = this.TryGlyphToBytes(a2, out b);
			return arg && arg2;
		}

		public override bool TryBytesToString(byte[] a, out string b) {
			bool arg = this.TryBytesToGlyphs(a, out Primitives.ByteNumber[] a2);
			bool arg2 = this.TryGlyphsToString(a2, out b);
			return arg && arg2;
		}

		/// <summary>
		/// Works like TryGlyphToChars but indexes the Differences table directly by code. Codes
		/// without a name there go to the base encoding. When there is no Differences table, the
		/// whole array goes to the base encoding.
		/// </summary>
		private string CodesToUnicode(ushort[] a) {
			if (this.GetGlyphList() == null) {
				return this.Encoding.ToUnicode(a);
			}
			FontEncoding encoding = this.Encoding;
			StringBuilder stringBuilder = new StringBuilder();
			foreach (ushort code in a) {
				string text = this.GetGlyphList()[code];
				if (text == null) {
					stringBuilder.Append(encoding.ToUnicode(code));
				} else {
					if (text.IndexOf('.') != -1) {
						text = text.Substring(0, text.IndexOf('.'));
					}
					string[] array = text.Split(new char[]
					{
						'_'
					});
					string[] array2 = array;
					for (int j = 0; j < array2.Length; j++) {
						string a2 = array2[j];
						stringBuilder.Append(GlyphNameToChars(a2));
					}
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Resolves a glyph name in three steps: standard glyph names, then "uni" followed by
		/// groups of four hex digits, then "u" followed by four hex digits; anything else gives a
		/// single U+FFFD. For example, "uni00410042" has 8 digits, which makes two groups, 'A' and
		/// 'B'.
		/// </summary>
		private static char[] GlyphNameToChars(string a) {
			GlyphName glyph = GlyphName.FromName(a);
			if (!glyph.IsUnknown()) {
				return glyph.GetCharCodes();
			}
			if (a.Length > 3 && a.Substring(0, 3) == "uni" && (a.Length - 3) % 4 == 0) {
				try {
					int num = (a.Length - 3) / 4;
					int[] array = new int[num];
					char[] array2 = new char[num];
					for (int i = 0; i < num; i++) {
						// A group that is not valid hex throws, and the catch turns the whole name
						// into a single U+FFFD.
						array[i] = int.Parse(a.Substring(3 + i * 4, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
						array2[i] = (char)array[i];
					}
					return array2;
				} catch (Exception) {
					return new char[]
					{
						'\uFFFD'
					};
				}
			}
			// Names of 6 or 7 characters hold 5 or 6 hex digits, which can exceed the 16-bit range
			// of a char, so only the 5-character form is decoded.
			if (a.Length >= 5 && a.Length <= 7 && a.Substring(0, 1) == "u") {
				if (a.Length > 5) {
					return new char[]
					{
						'\uFFFD'
					};
				}
				int num2;
				if (!int.TryParse(a.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out num2)) {
					return new char[]
					{
						'\uFFFD'
					};
				}
				return new char[]
				{
					(char)num2
				};
			}
			return new char[]
			{
				'\uFFFD'
			};
		}

		/// <summary>
		/// Returns a table only when the font's encoding is a Differences encoding that carries a
		/// Differences array. A null result sends callers to the ToUnicode or base-encoding paths.
		/// </summary>
		public EnumNameTable GetGlyphList() {
			FontDictionaries.FontDictionary fontDictionary = (FontDictionaries.FontDictionary)this.fontDescriptor;
			if (fontDictionary.Encoding != null) {
				DifferencesEncoding differencesEncoding = fontDictionary.Encoding as DifferencesEncoding;
				if (differencesEncoding != null && differencesEncoding.Differences != null) {
					return EnumNameTable.GetOrCreate(differencesEncoding.Differences);
				}
			}
			return null;
		}

		/// <summary>
		/// Maps the four standard encoding names to their tables and throws for any other name.
		/// </summary>
		protected static FontEncoding GetBuiltInEncoding(PdfName name) {
			if (name.Symbol == App.Caching2.CacheKey.WinAnsiEncoding) {
				return FontEncoding.WinAnsiEncoding;
			}
			if (name.Symbol == App.Caching2.CacheKey.MacRomanEncoding) {
				return FontEncoding.MacRomanEncoding;
			}
			if (name.Symbol == App.Caching2.CacheKey.MacExpertEncoding) {
				return FontEncoding.MacExpertEncoding;
			}
			if (name.Symbol == App.Caching2.CacheKey.StandardEncoding) {
				return FontEncoding.GetBuiltInEncoding();
			}
			throw new Exception(string.Format(CultureInfo.InvariantCulture, "Unsupported builtin encoding: {0}", name.Name));
		}

		/// <summary>
		/// Precedence is a named encoding first, then a Differences BaseEncoding, then
		/// GetFallbackEncoding; unsupported names throw from GetBuiltInEncoding.
		/// </summary>
		public FontEncoding Encoding {
			get {
				FontDictionaries.FontDictionary fontDictionary = (FontDictionaries.FontDictionary)this.fontDescriptor;
				FontEncoding result = this.GetFallbackEncoding();
				if (fontDictionary.Encoding != null) {
					NamedEncoding namedEncoding = fontDictionary.Encoding as NamedEncoding;
					if (namedEncoding != null) {
						result = PdfTextEncoding.GetBuiltInEncoding(namedEncoding.GetValue());
					} else {
						DifferencesEncoding differencesEncoding = fontDictionary.Encoding as DifferencesEncoding;
						if (differencesEncoding != null && differencesEncoding.BaseEncoding != null) {
							result = PdfTextEncoding.GetBuiltInEncoding(differencesEncoding.BaseEncoding.Value);
						}
					}
				}
				return result;
			}
		}

		public bool HasToUnicodeMap() {
			return this.fontDescriptor.ToUnicode != null;
		}

		/// <summary>
		/// Computes the text for each code from 0 to 255 as UTF-16BE bytes. Codes that give empty
		/// text are left out of the map.
		/// </summary>
		public void BuildToUnicodeMap() {
			List<PdfTextEncoding.CMapEntry> list = new List<PdfTextEncoding.CMapEntry>();
			int i = 0;
			while (i < 256) {
				string a = this.CodesToUnicode(new ushort[]
				{
					(ushort)i
				});
				byte[] array = System.Text.Encoding.BigEndianUnicode.GetBytes(a);
				if (array.Length != 0) {
					PdfTextEncoding.CMapEntry item = new PdfTextEncoding.CMapEntry();
					item.SetCode((byte)i);
					item.SetUnicodeBytes(array);
					list.Add(item);
				}
				i++;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n1 begincodespacerange\n<00> <FF>\nendcodespacerange\n");
			List<List<PdfTextEncoding.CMapEntry>> list4 = new List<List<PdfTextEncoding.CMapEntry>>();
			// Splits the entries into blocks of at most 100, the limit on bfchar entries per block
			// in the CMap format; for example, 230 entries give blocks of 100, 100 and 30.
			for (int j = 0; j < list.Count; j += 100) {
				list4.Add(list.GetRange(j, Math.Min(100, list.Count - j)));
			}
			foreach (List<PdfTextEncoding.CMapEntry> list3 in list4) {
				stringBuilder.Append(list3.Count.ToString() + " beginbfchar\n");
				foreach (PdfTextEncoding.CMapEntry entry in list3) {
					string arg = "<";
					byte code = entry.GetCode();
					// Each line pairs the one-byte source code with its UTF-16BE destination
					// bytes, and the format strings come from the string lookup.
					stringBuilder.Append(arg + code.ToString(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118499625), CultureInfo.InvariantCulture) + ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058266365));
					foreach (byte by in entry.GetUnicodeBytes()) {
						stringBuilder.Append(by.ToString(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683462482), CultureInfo.InvariantCulture));
					}
					stringBuilder.Append(">\n");
				}
				stringBuilder.Append("endbfchar\n");
			}
			stringBuilder.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend end\n");
			// The CMap text contains only keywords and hex digits, so ASCII encoding loses
			// nothing.
			byte[] buffer = System.Text.Encoding.ASCII.GetBytes(stringBuilder.ToString());
			ChunkedByteArray data = new ChunkedByteArray((long)buffer.Length);
			ChunkedByteArray.CopyFrom(buffer, 0, data, 0L, buffer.Length);
			PdfEncodedStreams.PdfEncodedStream encodedStream = new PdfEncodedStreams.PdfEncodedStream(data, new Bindings.DeclarationNode(Symbols.ElementKind.Stream));
			// Replaces the descriptor's ToUnicode stream, so HasToUnicodeMap returns true
			// afterwards.
			this.fontDescriptor.ToUnicode = Storage.Stream.StreamAdapter.CreateFromPOS(encodedStream);
		}

		/// <summary>
		/// Returns null when the font dictionary has no font descriptor. Any exception raised while
		/// reading the value also gives null instead of being thrown.
		/// </summary>
		public override double? Ascent {
			get {
				double? result;
				try {
					FontDescriptors.FontDescriptor fontDescriptor = ((FontDictionaries.FontDictionary)this.fontDescriptor).FontDescriptor;
					if (fontDescriptor == null) {
						result = default(double?);
					} else {
						result = new double?(fontDescriptor.Ascent.Number.GetDoubleValue());
					}
				} catch (Exception) {
					result = default(double?);
				}
				return result;
			}
		}

		/// <summary>
		/// Follows the same rules as Ascent: null for a missing descriptor or for any exception
		/// while reading Descent.
		/// </summary>
		public override double? Descent {
			get {
				double? result;
				try {
					FontDescriptors.FontDescriptor fontDescriptor = ((FontDictionaries.FontDictionary)this.fontDescriptor).FontDescriptor;
					if (fontDescriptor == null) {
						result = default(double?);
					} else {
						result = new double?(fontDescriptor.Descent.Number.GetDoubleValue());
					}
				} catch (Exception) {
					result = default(double?);
				}
				return result;
			}
		}

		protected PdfTextEncoding() {
		}

		/// <summary>
		/// Holds one bfchar mapping for BuildToUnicodeMap, pairing a one-byte code with the
		/// UTF-16BE bytes of its text.
		/// </summary>
		private class CMapEntry {
			private byte code;

			private byte[] unicodeBytes;

			public byte GetCode() {
				return this.code;
			}

			public void SetCode(byte a) {
				this.code = a;
			}

			public byte[] GetUnicodeBytes() {
				return this.unicodeBytes;
			}

			public void SetUnicodeBytes(byte[] a) {
				this.unicodeBytes = a;
			}

			public CMapEntry() {
			}
		}
	}
}
