/*
 * Reads the fixed-size font header from its table entry into public fields and writes the same
 * fields back in the same order. The second constructor leaves every field zero, so a header can
 * be filled in and written from scratch.
 */
namespace FontTables.Head
{
    internal class FontHeaderTable : GlyphModel.GlyphBase
    {
        public uint version;

        public uint fontRevision;

        public uint checkSumAdjustment;

        public uint magicNumber;

        public ushort flags;

        public ushort unitsPerEm;

        public ulong created;

        public ulong modified;

        public short xMin;

        public short yMin;

        public short xMax;

        public short yMax;

        public ushort macStyle;

        public ushort lowestRecPpem;

        public short fontDirectionHint;

        /// <summary>
        /// LocaTable reads this value: 0 selects 16-bit halved offsets, 1 selects 32-bit offsets,
        /// and any other value makes it throw.
        /// </summary>
        public short indexToLocFormat;

        public short glyphDataFormat;

        public FontHeaderTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            // Fields follow each other with no padding, so the reads must stay in this order to
            // match the byte layout.
            reader.Seek(entry.Info.Offset);
            version = reader.ReadUInt32();
            fontRevision = reader.ReadUInt32();
            checkSumAdjustment = reader.ReadUInt32();
            magicNumber = reader.ReadUInt32();
            flags = reader.ReadUInt16();
            unitsPerEm = reader.ReadUInt16();
            created = reader.ReadUInt64();
            modified = reader.ReadUInt64();
            xMin = reader.ReadInt16();
            yMin = reader.ReadInt16();
            xMax = reader.ReadInt16();
            yMax = reader.ReadInt16();
            macStyle = reader.ReadUInt16();
            lowestRecPpem = reader.ReadUInt16();
            fontDirectionHint = reader.ReadInt16();
            indexToLocFormat = reader.ReadInt16();
            glyphDataFormat = reader.ReadInt16();
        }

        public FontHeaderTable(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
        }

        public override uint Length
        {
            get
            {
                // This is the sum of the field sizes: four 32-bit values (16), two 16-bit values
                // (4), two 64-bit dates (16) and nine 16-bit values (18), giving 54.
                return 54U;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt32(version);
            writer.WriteUInt32(fontRevision);
            // checkSumAdjustment is written as currently held; nothing here recomputes it.
            writer.WriteUInt32(checkSumAdjustment);
            writer.WriteUInt32(magicNumber);
            writer.WriteUInt16(flags);
            writer.WriteUInt16(unitsPerEm);
            writer.WriteUInt64(created);
            writer.WriteUInt64(modified);
            writer.WriteInt16(xMin);
            writer.WriteInt16(yMin);
            writer.WriteInt16(xMax);
            writer.WriteInt16(yMax);
            writer.WriteUInt16(macStyle);
            writer.WriteUInt16(lowestRecPpem);
            writer.WriteInt16(fontDirectionHint);
            writer.WriteInt16(indexToLocFormat);
            writer.WriteInt16(glyphDataFormat);
        }
    }
}
