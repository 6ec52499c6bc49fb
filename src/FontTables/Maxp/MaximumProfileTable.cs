/*
 * Reads and writes the maximum profile in one of two layouts, chosen by the version word. The same
 * version check drives the constructor, Length and Write, so a table reports and emits exactly the
 * fields it holds.
 */
namespace FontTables.Maxp
{
    /// <summary>
    /// Maximum profile table with a short version (version word and numGlyphs only) and a full
    /// version carrying thirteen more ushort fields.
    /// </summary>
    internal class MaximumProfileTable : GlyphModel.GlyphBase
    {
        /// <summary>
        /// Decides the layout: any value above 0x00005000 carries the thirteen extra fields, and
        /// lower values carry only numGlyphs.
        /// </summary>
        public uint version;
        public ushort numGlyphs;
        public ushort maxPoints;
        public ushort maxContours;
        public ushort maxCompositePoints;
        public ushort maxCompositeContours;
        public ushort maxZones;
        public ushort maxTwilightPoints;
        public ushort maxStorage;
        public ushort maxFunctionDefs;
        public ushort maxInstructionDefs;
        public ushort maxStackElements;
        public ushort maxSizeOfInstructions;
        public ushort maxComponentElements;
        public ushort maxComponentDepth;
        /// <summary>
        /// Seeks to the table's recorded offset before reading, so the reader's earlier position
        /// does not matter.
        /// </summary>
        public MaximumProfileTable(ArchiveEntries.ArchiveEntry context, OpenTypeFonts.OpenTypeFont tableRecord)
            :base(tableRecord)
        {
            var reader = context.Reader;
            reader.Seek(context.Info.Offset);
            version = reader.ReadUInt32();
            numGlyphs = reader.ReadUInt16();

            // For example, 0x00010000 reads all fields, while 0x00005000 stops after numGlyphs.
            if (version > 0x00005000)
            {
                maxPoints = reader.ReadUInt16();
                maxContours = reader.ReadUInt16();
                maxCompositePoints = reader.ReadUInt16();
                maxCompositeContours = reader.ReadUInt16();
                maxZones = reader.ReadUInt16();
                maxTwilightPoints = reader.ReadUInt16();
                maxStorage = reader.ReadUInt16();
                maxFunctionDefs = reader.ReadUInt16();
                maxInstructionDefs = reader.ReadUInt16();
                maxStackElements = reader.ReadUInt16();
                maxSizeOfInstructions = reader.ReadUInt16();
                maxComponentElements = reader.ReadUInt16();
                maxComponentDepth = reader.ReadUInt16();
            }
        }

        /// <summary>
        /// Every field stays zero here, so version 0 makes Length 6 and Write emits only version
        /// and numGlyphs until the fields are set.
        /// </summary>
        public MaximumProfileTable(OpenTypeFonts.OpenTypeFont data) : base(data)
        {

        }

        /// <summary>
        /// Six bytes is the 4-byte version plus 2-byte numGlyphs; 32 adds 13 ushorts (26 bytes).
        /// </summary>
        public override uint Length {
            get {
                // This mirrors the greater-than check used while reading and writing, so versions
                // at or below 0x00005000 report six bytes.
                if (version <= 0x00005000)
                    return 6;
                return 32;
            }
        }

        /// <summary>
        /// Fields are written in the order the constructor reads them, gated by the same version
        /// test. The output size therefore matches Length: 6 or 32 bytes.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt32(version);
            writer.WriteUInt16(numGlyphs);

            if (version > 0x00005000)
            {
                writer.WriteUInt16(maxPoints);
                writer.WriteUInt16(maxContours);
                writer.WriteUInt16(maxCompositePoints);
                writer.WriteUInt16(maxCompositeContours);
                writer.WriteUInt16(maxZones);
                writer.WriteUInt16(maxTwilightPoints);
                writer.WriteUInt16(maxStorage);
                writer.WriteUInt16(maxFunctionDefs);
                writer.WriteUInt16(maxInstructionDefs);
                writer.WriteUInt16(maxStackElements);
                writer.WriteUInt16(maxSizeOfInstructions);
                writer.WriteUInt16(maxComponentElements);
                writer.WriteUInt16(maxComponentDepth);
            }
        }
    }
}
