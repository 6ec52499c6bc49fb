/*
 * Holds a cmap format 0 subtable, which maps the 256 one-byte character codes to glyph ids through
 * a table with one byte per code. It can be read from a font reader or created empty with every
 * code mapped to glyph 0. Write emits the same layout that the reader expects.
 */
using System.Collections.Generic;

namespace ByteEncodingMaps
{
    /// <summary>
    /// A cmap subtable of format 0 (byte encoding): one glyph id byte for each of the 256
    /// single-byte character codes.
    /// </summary>
    internal class CharacterMapFormat0 : CharMapTable.CharMapSubtable
    {
        private readonly byte[] glyphIdArray;

        /// <summary>
        /// Reads the subtable after its format field.
        /// </summary>
        public CharacterMapFormat0(FontFile.FontReader reader, ushort platformId, ushort encodingId)
            : base(0, platformId, encodingId)
        {
            // The stored length is read and discarded, because a format 0 subtable is always the
            // same size (see Length).
            reader.ReadUInt16(); // length
            SetLanguage(reader.ReadUInt16());
            glyphIdArray = reader.ReadBytes(256);
        }

        public CharacterMapFormat0(ushort platformId, ushort encodingId)
            : base(0, platformId, encodingId)
        {
            glyphIdArray = new byte[256];
        }

        public byte[] GetGlyphIdArray()
        {
            return glyphIdArray;
        }

        public override uint Length
        {
            // 262 = format, length and language (three 16-bit fields, 6 bytes) plus the 256 glyph
            // id bytes.
            get { return 262U; }
        }

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt16(0);
            writer.WriteUInt16((ushort)Length);
            writer.WriteUInt16((ushort)GetLanguage());
            writer.WriteBytes(glyphIdArray);
        }

        public override uint GetGlyphIndex(uint characterId)
        {
            // Codes from 256 upward cannot be mapped in this format, so they give glyph 0.
            return characterId < 256 ? glyphIdArray[characterId] : 0U;
        }

        public override List<uint> GetCodePoints(uint glyphId)
        {
            List<uint> codes = new List<uint>();
            for (uint code = 0; code < 256; code++)
            {
                // Glyph 0 is the missing-glyph id, so asking for it returns an empty list, not
                // every unmapped code.
                if (glyphId != 0 && glyphIdArray[code] == glyphId)
                {
                    codes.Add(code);
                }
            }
            return codes;
        }

        /// <summary>
        /// All 256 codes count as mapped, including those that map to glyph 0.
        /// </summary>
        public override int MappedCodeCount() => 256;

        public override int FirstCode() => 0;

        public override int LastCode() => 255;
    }
}
