/*
 * Reads, holds and writes post-table data: a 32-byte header of fixed fields, followed by a
 * per-glyph name index and extra length-prefixed names, but only when Version is 131072. A glyph's
 * name comes from a shared standard list for indices up to 257, and from extraNames for larger
 * ones. nameToGlyph is the reverse map and is filled only when an entry is loaded. The font-only
 * constructor builds an all-zero index for a given glyph count, and AddExtraName attaches custom
 * names afterwards. Length and Write add the same optional parts and pad to a multiple of four
 * bytes.
 */
using System;
using System.Collections.Generic;

namespace Fonts.Post
{
    internal class PostTable : GlyphModel.GlyphBase
	{
		private readonly int[] glyphNameIndex;

		private readonly List<string> extraNames;

		private readonly Dictionary<string, uint> nameToGlyph;

		private readonly ushort numGlyphs;

		private uint version;

		private float italicAngle;

		private short underlinePosition;

		private short underlineThickness;

		private bool fixedPitch;

		private uint minMemType42;

		private uint maxMemType42;

		private uint minMemType1;

		private uint maxMemType1;

		public PostTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
		{
			this.nameToGlyph = new Dictionary<string, uint>();
			FontFile.FontReader endianReader = entry.Reader;
			endianReader.Seek((long)((ulong)entry.Info.Offset));
			this.Version = endianReader.ReadUInt32();
			short integerPart = endianReader.ReadInt16();
			ushort fraction = endianReader.ReadUInt16();
			// The angle is 16.16 fixed point: an integer part of -12 and a fraction of 32768 give
			// -12 + 0.5 = -11.5.
			this.ItalicAngle = (float)((double)integerPart + (double)fraction / 65536.0);
			this.SetUnderlinePosition(endianReader.ReadInt16());
			this.SetUnderlineThickness(endianReader.ReadInt16());
			this.SetFixedPitch(endianReader.ReadUInt32() != 0U);
			this.SetMinMemType42(endianReader.ReadUInt32());
			this.SetMaxMemType42(endianReader.ReadUInt32());
			this.SetMinMemType1(endianReader.ReadUInt32());
			this.SetMaxMemType1(endianReader.ReadUInt32());
			// For any other version, glyphNameIndex and extraNames stay null and numGlyphs stays
			// zero.
			if (this.Version == 131072U)
			{
				this.numGlyphs = endianReader.ReadUInt16();
				this.glyphNameIndex = new int[(int)this.numGlyphs];
				int extraCount = 0;
				int i;
				for (i = 0; i < (int)this.numGlyphs; i++)
				{
					this.glyphNameIndex[i] = (int)endianReader.ReadUInt16();
					// Indices 0 to 257 select a standard name; larger indices select extra names
					// stored after the index array, as many as the largest index needs.
					if (this.glyphNameIndex[i] > 257)
					{
						// An index of 260 means at least 3 extra names, at positions 0 to 2, must
						// be read.
						extraCount = Math.Max(extraCount, this.glyphNameIndex[i] - 257);
					}
				}
				this.extraNames = new List<string>();
				for (i = 0; i < extraCount; i++)
				{
					// Each extra name is a length byte followed by that many bytes, which are
					// turned into a string.
					byte[] bytes = endianReader.ReadBytes((int)endianReader.ReadByte());
					this.extraNames.Add(GraphHolder.Decode2(GlyphHolder.Invoke(GlyphHolder.Slot1), bytes, GraphHolder.Secondary));
				}
				int glyph;
				for (glyph = 0; glyph < (int)this.numGlyphs; glyph++)
				{
					string text = this.GetGlyphName((uint)glyph);
					// This is indexer assignment, so if two glyphs share a name, the later glyph
					// wins.
					this.nameToGlyph[text] = (uint)glyph;
				}
			}
		}

		/// <summary>
		/// Version stays 0 here, so Length counts only the header and GetGlyphIndex returns 0 until
		/// Version is set to 131072.
		/// </summary>
		internal PostTable(OpenTypeFonts.OpenTypeFont font, ushort glyphCount) : base(font)
		{
			this.nameToGlyph = new Dictionary<string, uint>();
			this.numGlyphs = glyphCount;
			this.glyphNameIndex = new int[(int)this.numGlyphs];
			for (int i = 0; i < (int)this.numGlyphs; i++)
			{
				// Every glyph starts on standard name 0.
				this.glyphNameIndex[i] = 0;
			}
			this.extraNames = new List<string>();
		}

		/// <summary>
		/// The glyph must be below numGlyphs, or the array access throws. Index 258 maps to extra
		/// name 0, and an index past the stored extra names falls back to standard name 0.
		/// </summary>
		public string GetGlyphName(uint glyph)
		{
			int index = this.glyphNameIndex[(int)glyph];
			if (index > 257)
			{
				int extra = index - 258;
				if (extra < this.extraNames.Count)
				{
					return this.extraNames[extra];
				}
				return GlyphNames.StandardNames.Names[0];
			}
			return GlyphNames.StandardNames.Names[index];
		}

		public uint GetGlyphIndex(string name)
		{
			uint result;
			// Returns 0 both for an unknown name and for any other version, so a result of 0
			// cannot tell a miss from glyph 0.
			if (this.Version == 131072U && this.nameToGlyph.TryGetValue(name, out result))
			{
				return result;
			}
			return 0U;
		}

		internal void AddExtraName(int glyph, string name)
		{
			this.extraNames.Add(name);
			// After the add, Count is n+1, so the index becomes n+258, which GetGlyphName maps
			// back to extra position n. For example, the first added name gets index 258.
			this.glyphNameIndex[glyph] = this.extraNames.Count + 257;
		}

		public uint Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		public float ItalicAngle
		{
			get
			{
				return this.italicAngle;
			}
			set
			{
				this.italicAngle = value;
			}
		}

		public short GetUnderlinePosition()
		{
			return this.underlinePosition;
		}

		public void SetUnderlinePosition(short value)
		{
			this.underlinePosition = value;
		}

		public short GetUnderlineThickness()
		{
			return this.underlineThickness;
		}

		public void SetUnderlineThickness(short value)
		{
			this.underlineThickness = value;
		}

		public bool GetFixedPitch()
		{
			return this.fixedPitch;
		}

		public void SetFixedPitch(bool value)
		{
			this.fixedPitch = value;
		}

		public uint GetMinMemType42()
		{
			return this.minMemType42;
		}

		public void SetMinMemType42(uint value)
		{
			this.minMemType42 = value;
		}

		public uint GetMaxMemType42()
		{
			return this.maxMemType42;
		}

		public void SetMaxMemType42(uint value)
		{
			this.maxMemType42 = value;
		}

		public uint GetMinMemType1()
		{
			return this.minMemType1;
		}

		public void SetMinMemType1(uint value)
		{
			this.minMemType1 = value;
		}

		public uint GetMaxMemType1()
		{
			return this.maxMemType1;
		}

		public void SetMaxMemType1(uint value)
		{
			this.maxMemType1 = value;
		}

		public override uint Length
		{
			get
			{
				// The header has 32 bytes: version, angle, two underline shorts, fixedPitch and
				// four memory fields. With 3 glyphs and one name whose computed size is 5, the
				// total is 32 + 2 + 6 + 6 = 46, padded to 48.
				uint size = 32U;
				if (this.Version == 131072U)
				{
					size += 2U;
					size += this.numGlyphs * 2U;
					foreach (string text in this.extraNames)
					{
						// Each name adds a value computed from it, plus one for its length prefix
						// byte.
						size += (uint)(DispatchHolder.Invoke(text, DispatchHolder.Slot13) + 1);
					}
				}
				if (size % 4U != 0U)
				{
					size += 4U - size % 4U;
				}
				return size;
			}
		}

		public override void Write(Writing.FontWriter writer)
		{
			writer.WriteUInt32(this.Version);
			// Using Floor rather than truncation keeps the fraction non-negative: -11.5 gives an
			// integer part of -12 and a fraction of 32768, which is how the constructor reads it
			// back.
			short integerPart = (short)Math.Floor(this.ItalicAngle);
			ushort fraction = (ushort)((this.ItalicAngle - (double)integerPart) * 65536.0);
			writer.WriteInt16(integerPart);
			writer.WriteUInt16(fraction);
			writer.WriteInt16(this.GetUnderlinePosition());
			writer.WriteInt16(this.GetUnderlineThickness());
			writer.WriteUInt32(this.GetFixedPitch() ? 1U : 0U);
			writer.WriteUInt32(this.GetMinMemType42());
			writer.WriteUInt32(this.GetMaxMemType42());
			writer.WriteUInt32(this.GetMinMemType1());
			writer.WriteUInt32(this.GetMaxMemType1());
			int written = 32;
			if (this.Version == 131072U)
			{
				writer.WriteUInt16(this.numGlyphs);
				written += 2;
				for (int i = 0; i < (int)this.numGlyphs; i++)
				{
					ushort index = (ushort)this.glyphNameIndex[i];
					writer.WriteUInt16(index);
					written += 2;
				}
				for (int j = 0; j < this.extraNames.Count; j++)
				{
					// Names are encoded again on write, and the prefix byte holds the encoded byte
					// count.
					byte[] bytes = ByteEncoding.Invoke(GlyphHolder.Invoke(GlyphHolder.Slot1), this.extraNames[j], ByteEncoding.Slot);
					writer.WriteByte((byte)bytes.Length);
					written++;
					writer.WriteBytes(bytes);
					written += bytes.Length;
				}
			}
			// Pads with zero bytes up to a multiple of four, counted from what this method
			// actually wrote.
			if (written % 4 != 0)
			{
				int padding = 4 - written % 4;
				for (int k = 0; k < padding; k++)
				{
					writer.WriteByte(0);
				}
			}
		}
	}
}
