/*
 * Builds the glyph-name list for one font in a CFF reader. The constructor reads the charset
 * offset from the font's top dictionary. Offsets 0, 1 and 2 select a predefined charset, and only
 * its id is kept. Any other offset is a position where a format 0, 1 or 2 table of string ids is
 * decoded, one id per glyph after glyph 0. Names turns either the predefined id or the decoded ids
 * into strings through the reader's string table.
 */
using System;
using IndexTables;
using CffFormat;
using ReaderErrors;
using FontMetrics;
using static ResourceKeyProvider.StringLookup;

namespace Fonts.Cff
{
	class Charset
	{
		private readonly bool isPredefined;
		private readonly byte predefinedId;
		/// <summary>
		/// String ids for glyphs 1 onward, in glyph order; left unset when a predefined charset is
		/// chosen.
		/// </summary>
		private readonly ushort[] stringIds;

		private readonly StringResolver strings;
		private static readonly ushort[] expertStringIds;
		private static readonly ushort[] expertSubsetStringIds;

		public Charset(CffReader reader, Int32 fontIndex)
		{
			TopDict topDict = reader.GetTopDict(fontIndex);
			CffIndex charStrings = reader.GetCharStringsIndex(fontIndex);

			strings = reader.GetStringTable();

			// Glyph 0 has no charset entry, so the id array holds count minus one slots; a count
			// of 0 or 1 gives an empty array.
			Int32 glyphCount = charStrings.Count;

			Int32 charsetOffset = topDict.CharsetOffset();

			if (charsetOffset == 0)
			{
				isPredefined = true;
				predefinedId = 0;
				return;
			}
			else if (charsetOffset == 1)
			{
				isPredefined = true;
				predefinedId = 1;
				return;
			}
			else if (charsetOffset == 2)
			{
				isPredefined = true;
				predefinedId = 2;
				return;
			}

			isPredefined = false;
			// The table is read at the charset offset, so the shared decoder is repositioned
			// before the format byte.
			reader.GetDecoder().SetPosition(charsetOffset);

			Byte format = reader.GetDecoder().ReadByte();
			stringIds = new UInt16[Math.Max(0, glyphCount - 1)];

			if (format == 0)
			{
				for (Int32 index = 0; index < stringIds.Length; index++)
				{
					stringIds[index] = reader.GetDecoder().ReadUInt16();
				}

				return;
			}
			else if (format == 1)
			{
				// Format 1 stores ranges: a first id, then a one-byte count of ids that follow it,
				// e.g. first 34 with count 2 fills 34, 35, 36; the inner bound stops a range from
				// writing past the array.
				for (Int32 index = 0; index < glyphCount - 1; )
				{
					UInt16 first = reader.GetDecoder().ReadUInt16();
					stringIds[index++] = first;

					Byte remaining = reader.GetDecoder().ReadByte();
					for (Int32 step = 0; step < remaining && index < stringIds.Length; step++)
					{
						stringIds[index++] = (UInt16)(first + step + 1);
					}
				}

				return;
			}
			else if (format == 2)
			{
				for (Int32 index = 0; index < glyphCount - 1; )
				{
					UInt16 first = reader.GetDecoder().ReadUInt16();
					stringIds[index++] = first;

					// The count here is two bytes, so one range can cover far more glyphs than in
					// format 1.
					UInt16 remaining = reader.GetDecoder().ReadUInt16();
					for (Int32 step = 0; step < remaining && index < stringIds.Length; step++)
					{
						stringIds[index++] = (UInt16)(first + step + 1);
					}
				}

				return;
			}

			// Any format byte other than 0, 1 or 2 ends construction with an error.
			throw new ReaderException(GetMessage(1092951121 >> 4 ^ 68362493));
		}

		public String[] Names
		{
			get
			{
				if (isPredefined)
				{
					if (predefinedId == 0)
					{
						// Predefined id 0 maps in order onto string ids 1 through 228, giving 228
						// names.
						String[] names = new String[228];
						for (Int32 index = 0; index < 228; index++)
						{
							names[index] = strings.GetString(index + 1);
						}

						return names;
					}
					else if (predefinedId == 1)
					{
						String[] names = new String[expertStringIds.Length];
						for (Int32 index = 0; index < expertStringIds.Length; index++)
						{
							names[index] = strings.GetString(expertStringIds[index]);
						}

						return names;
					}
					else if (predefinedId == 2)
					{
						String[] names = new String[expertSubsetStringIds.Length];
						for (Int32 index = 0; index < expertSubsetStringIds.Length; index++)
						{
							names[index] = strings.GetString(expertSubsetStringIds[index]);
						}

						return names;
					}

					throw new ReaderException(GetMessage(unchecked (-750021935 + 925023051) ^ 175062912));
				}

				// Each custom id is looked up in the string table, so result index 0 names glyph
				// 1.
				String[] result = new String[stringIds.Length];
				for (Int32 index = 0; index < stringIds.Length; index++)
				{
					result[index] = strings.GetString(stringIds[index]);
				}

				return result;
			}
		}
	}
}
