/*
 * Reads the horizontal header fields from its table entry and writes them back in the same layout.
 * numberOfHMetrics, the last field, tells HorizontalMetricsTable how many full advance/bearing
 * pairs come before the bearing-only entries.
 */
namespace FontTables.Hhea
{
    internal class HorizontalHeaderTable : GlyphModel.GlyphBase
    {
        public uint version;

        public short ascender;

        public short descender;

        public short lineGap;

        public ushort advanceWidthMax;

        public short minLeftSideBearing;

        public short minRightSideBearing;

        public short xMaxExtent;

        public short caretSlopeRise;

        public short caretSlopeRun;

        public short caretOffset;

        public short metricDataFormat;

        public ushort numberOfHMetrics;

        public HorizontalHeaderTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            version = reader.ReadUInt32();
            ascender = reader.ReadInt16();
            descender = reader.ReadInt16();
            lineGap = reader.ReadInt16();
            advanceWidthMax = reader.ReadUInt16();
            minLeftSideBearing = reader.ReadInt16();
            minRightSideBearing = reader.ReadInt16();
            xMaxExtent = reader.ReadInt16();
            caretSlopeRise = reader.ReadInt16();
            caretSlopeRun = reader.ReadInt16();
            caretOffset = reader.ReadInt16();
            // Skips four reserved 16-bit fields (8 bytes) without storing them; Write emits zeros
            // in their place, so whatever they held is not carried over.
            reader.Seek(reader.GetPosition() + 8L);
            metricDataFormat = reader.ReadInt16();
            numberOfHMetrics = reader.ReadUInt16();
        }

        /// <summary>
        /// Leaves every field zero, for a header built in code before Write.
        /// </summary>
        public HorizontalHeaderTable(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
        }

        public override uint Length
        {
            get
            {
                // The total is 4 for version, ten 16-bit metrics (20), 8 reserved bytes and two
                // final 16-bit fields (4), giving 36.
                return 36U;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt32(version);
            writer.WriteInt16(ascender);
            writer.WriteInt16(descender);
            writer.WriteInt16(lineGap);
            writer.WriteUInt16(advanceWidthMax);
            writer.WriteInt16(minLeftSideBearing);
            writer.WriteInt16(minRightSideBearing);
            writer.WriteInt16(xMaxExtent);
            writer.WriteInt16(caretSlopeRise);
            writer.WriteInt16(caretSlopeRun);
            writer.WriteInt16(caretOffset);
            // These four zero words stand where the constructor skipped 8 bytes, keeping
            // metricDataFormat and numberOfHMetrics at their offsets.
            writer.WriteInt16(0);
            writer.WriteInt16(0);
            writer.WriteInt16(0);
            writer.WriteInt16(0);
            writer.WriteInt16(metricDataFormat);
            writer.WriteUInt16(numberOfHMetrics);
        }
    }
}
