/*
 * Reads a font's cmap table from an archive entry and writes it back out. The constructor reads
 * the table header and each encoding record, jumps to that record's subtable (its offset counts
 * from the start of the table), builds a subtable for the formats it knows, then returns to the
 * record list. Length and Write share one layout: a 4-byte header, 8 bytes per encoding record,
 * then the subtables back to back. Write works out each record's offset from the running sum of
 * subtable Lengths, so each subtable's Length must equal the bytes it writes.
 */
using System.Collections;
using System.Collections.Generic;
using CharMapTable;

namespace CharMapContainer
{
    /// <summary>
    /// The cmap table: the character-to-glyph subtables of a font, one per platform and
    /// encoding. Subtables of formats other than 0, 4 and 12 are not read.
    /// </summary>
    internal class CharMapCollection : GlyphModel.GlyphBase, IEnumerable<CharMapSubtable>
    {
        /// <summary>
        /// List order is the order of both the encoding records and the subtable bodies on output;
        /// duplicate platform and encoding pairs are kept, and GetSubtable returns the first.
        /// </summary>
        private readonly List<CharMapSubtable> subtables = new List<CharMapSubtable>();

        public CharMapCollection(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            // Kept because every subtable offset in an encoding record counts from the start of
            // the table.
            long start = entry.Info.Offset;
            reader.Seek(start);
            reader.ReadUInt16(); // version
            ushort count = reader.ReadUInt16();
            for (int i = 0; i < count; i++)
            {
                ushort platformId = reader.ReadUInt16();
                ushort encodingId = reader.ReadUInt16();
                uint offset = reader.ReadUInt32();
                // Saves the position of the next encoding record, which PopPosition restores
                // below; without it the next record would be read from inside the subtable just
                // parsed.
                reader.PushPosition();
                reader.Seek(start + offset);
                // Reading the format moves the reader past it, so each subtable constructor starts
                // just after the format field.
                switch (reader.ReadUInt16())
                {
                    case 0:
                        AddSubtable(new ByteEncodingMaps.CharacterMapFormat0(reader, platformId, encodingId));
                        break;
                    case 4:
                        AddSubtable(new FontCharacterMaps.CharacterMapFormat4(reader, platformId, encodingId));
                        break;
                    case 12:
                        AddSubtable(new SegmentedCoverageMaps.CharacterMapFormat12(reader, platformId, encodingId));
                        break;
                }
                reader.PopPosition();
            }
        }

        /// <summary>
        /// Starts an empty table that AddSubtable fills.
        /// </summary>
        public CharMapCollection(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
        }

        public void AddSubtable(CharMapSubtable subtable)
        {
            subtables.Add(subtable);
        }

        /// <summary>
        /// The subtable for the platform and encoding; null when the font has none.
        /// </summary>
        public CharMapSubtable GetSubtable(uint platformId, uint encodingId)
        {
            return subtables.Find(s => s.GetPlatformId() == platformId && s.GetEncodingId() == encodingId);
        }

        public override uint Length
        {
            get
            {
                // Two subtables of lengths 262 and 24 give 4 + 16 + 262 + 24 = 306.
                uint length = 4U + 8U * (uint)subtables.Count;
                foreach (CharMapSubtable subtable in subtables)
                {
                    length += subtable.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// Writes the header and the encoding records, then the subtables in the same order.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt16(0);
            writer.WriteUInt16((ushort)subtables.Count);
            // The first subtable starts right after the records: with two subtables, the first
            // offset is 20 and the second is 20 plus the first's Length.
            uint offset = 4U + 8U * (uint)subtables.Count;
            foreach (CharMapSubtable subtable in subtables)
            {
                writer.WriteUInt16(subtable.GetPlatformId());
                writer.WriteUInt16(subtable.GetEncodingId());
                writer.WriteUInt32(offset);
                offset += subtable.Length;
            }
            // Bodies go in the same order as the records so that the offsets above land on them.
            foreach (CharMapSubtable subtable in subtables)
            {
                subtable.Write(writer);
            }
        }

        public IEnumerator<CharMapSubtable> GetEnumerator()
        {
            return subtables.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
