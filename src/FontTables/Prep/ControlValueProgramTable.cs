using System;

namespace FontTables.Prep
{
    /// <summary>
    /// Holds the data of the control value program table as raw bytes.
    /// </summary>
    internal class ControlValueProgramTable : GlyphModel.GlyphBase
    {
        private byte[] data;

        /// <summary>
        /// Constructs a new raw table, reading its data from the supplied table entry.
        /// </summary>
        /// <param name="entry">The table entry to read the data from.</param>
        /// <param name="font">The font the table belongs to.</param>
        public ControlValueProgramTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font)
            : base(font)
        {
            FontFile.FontReader bytes = entry.Reader;
            bytes.Seek(entry.Info.Offset);
            Data(bytes.ReadBytes((int)(entry.Info.Size)));
        }

        /// <summary>
        /// Constructs a new raw table with no data.
        /// </summary>
        /// <param name="font">The font the table belongs to.</param>
        public ControlValueProgramTable(OpenTypeFonts.OpenTypeFont font)
            : base(font)
        {
            Data(Array.Empty<byte>());
        }

        /// <summary>
        /// Returns the raw data backing the table.
        /// </summary>
        public byte[] Data() => data;

        /// <summary>
        /// Sets the raw data backing the table.
        /// </summary>
        /// <param name="value">The new data.</param>
        public void Data(byte[] value) {
            data = value;
        }

        /// <summary>
        /// The number of bytes in the raw data backing the table.
        /// </summary>
        public override uint Length => (uint)Data().Length;

        /// <summary>
        /// Writes the raw table.
        /// </summary>
        /// <param name="writer">The writer to write the table to.</param>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteBytes(Data());
        }
    }
}
