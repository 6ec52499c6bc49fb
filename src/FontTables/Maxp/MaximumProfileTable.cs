namespace FontTables.Maxp
{
    /// <summary>
    /// Header table with a short version (version word and flags only) and a full version carrying
    /// thirteen more ushort fields.
    /// </summary>
    internal class MaximumProfileTable : GlyphModel.GlyphBase
    {
        public uint TableVersion;
        public ushort HeaderFlags;
        public ushort Ascent;
        public ushort Descent;
        public ushort LineGap;
        public ushort MaxAdvance;
        public ushort MinLeftBearing;
        public ushort MinRightBearing;
        public ushort MaxExtent;
        public ushort CaretSlopeRise;
        public ushort CaretSlopeRun;
        public ushort CaretOffset;
        public ushort Reserved0;
        public ushort Reserved1;
        public ushort Reserved2;
        public MaximumProfileTable(ArchiveEntries.ArchiveEntry context, OpenTypeFonts.OpenTypeFont tableRecord)
            :base(tableRecord)
        {
            var reader = context.Reader;
            reader.Seek(context.Info.Offset);
            TableVersion = reader.ReadUInt32();
            HeaderFlags = reader.ReadUInt16();

            // Only versions above 0x00005000 carry the extended fields; anything at or below reads
            // just six bytes.
            if (TableVersion > 0x00005000)
            {
                Ascent = reader.ReadUInt16();
                Descent = reader.ReadUInt16();
                LineGap = reader.ReadUInt16();
                MaxAdvance = reader.ReadUInt16();
                MinLeftBearing = reader.ReadUInt16();
                MinRightBearing = reader.ReadUInt16();
                MaxExtent = reader.ReadUInt16();
                CaretSlopeRise = reader.ReadUInt16();
                CaretSlopeRun = reader.ReadUInt16();
                CaretOffset = reader.ReadUInt16();
                Reserved0 = reader.ReadUInt16();
                Reserved1 = reader.ReadUInt16();
                Reserved2 = reader.ReadUInt16();
            }
        }

        public MaximumProfileTable(OpenTypeFonts.OpenTypeFont data) : base(data)
        {

        }

        /// <summary>
        /// Six bytes is the 4-byte version plus 2-byte flags; 32 adds 13 ushorts (26 bytes).
        /// </summary>
        public override uint Length {
            get {
                // This mirrors the greater-than check used while reading and writing, so versions
                // at or below 0x00005000 report six bytes.
                if (TableVersion <= 0x00005000)
                    return 6;
                return 32;
            }
        }

        /// <summary>
        /// Field order must match the reading constructor exactly so the table round-trips.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt32(TableVersion);
            writer.WriteUInt16(HeaderFlags);

            if (TableVersion > 0x00005000)
            {
                writer.WriteUInt16(Ascent);
                writer.WriteUInt16(Descent);
                writer.WriteUInt16(LineGap);
                writer.WriteUInt16(MaxAdvance);
                writer.WriteUInt16(MinLeftBearing);
                writer.WriteUInt16(MinRightBearing);
                writer.WriteUInt16(MaxExtent);
                writer.WriteUInt16(CaretSlopeRise);
                writer.WriteUInt16(CaretSlopeRun);
                writer.WriteUInt16(CaretOffset);
                writer.WriteUInt16(Reserved0);
                writer.WriteUInt16(Reserved1);
                writer.WriteUInt16(Reserved2);
            }
        }
    }
}
