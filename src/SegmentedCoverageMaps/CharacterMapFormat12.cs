using System.Collections.Generic;
using System.Linq;

namespace SegmentedCoverageMaps
{
    /// <summary>
    /// A cmap subtable of format 12 (segmented coverage): groups of consecutive 32-bit character
    /// codes, each mapped to consecutive glyph ids from a start glyph id.
    /// </summary>
    internal class CharacterMapFormat12 : CharMapTable.CharMapSubtable
    {
        /// <summary>
        /// Keyed by start code, so groups are written in the ascending order the format asks for.
        /// Each value holds the end code and the start glyph id.
        /// </summary>
        private readonly SortedDictionary<uint, uint[]> groups = new SortedDictionary<uint, uint[]>();

        /// <summary>
        /// Reads the subtable after its format field.
        /// </summary>
        public CharacterMapFormat12(FontFile.FontReader reader, ushort platformId, ushort encodingId)
            : base(12, platformId, encodingId)
        {
            reader.ReadUInt16(); // reserved
            reader.ReadUInt32(); // length
            SetLanguage(reader.ReadUInt32());
            uint count = reader.ReadUInt32();
            for (uint i = 0; i < count; i++)
            {
                AddGroup(reader.ReadUInt32(), reader.ReadUInt32(), reader.ReadUInt32());
            }
        }

        public CharacterMapFormat12(ushort platformId, ushort encodingId)
            : base(12, platformId, encodingId)
        {
        }

        public void AddGroup(uint startCode, uint endCode, uint startGlyphId)
        {
            groups[startCode] = new uint[] { endCode, startGlyphId };
        }

        public override uint Length
        {
            get { return 16U + 12U * (uint)groups.Count; }
        }

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt16(12);
            writer.WriteUInt16(0);
            writer.WriteUInt32(Length);
            writer.WriteUInt32(GetLanguage());
            writer.WriteUInt32((uint)groups.Count);
            foreach (KeyValuePair<uint, uint[]> group in groups)
            {
                writer.WriteUInt32(group.Key);
                writer.WriteUInt32(group.Value[0]);
                writer.WriteUInt32(group.Value[1]);
            }
        }

        public override uint GetGlyphIndex(uint characterId)
        {
            foreach (KeyValuePair<uint, uint[]> group in groups)
            {
                if (group.Key <= characterId && characterId <= group.Value[0])
                {
                    return group.Value[1] + (characterId - group.Key);
                }
            }
            return 0;
        }

        public override List<uint> GetCodePoints(uint glyphId)
        {
            List<uint> codes = new List<uint>();
            foreach (KeyValuePair<uint, uint[]> group in groups)
            {
                uint startGlyphId = group.Value[1];
                if (glyphId != 0 && startGlyphId <= glyphId && glyphId - startGlyphId <= group.Value[0] - group.Key)
                {
                    codes.Add(group.Key + (glyphId - startGlyphId));
                }
            }
            return codes;
        }

        public override int MappedCodeCount() => groups.Sum(group => (int)(group.Value[0] - group.Key + 1));

        public override int FirstCode() => (int)groups.First().Key;

        public override int LastCode() => (int)groups.Last().Value[0];
    }
}
