using System;

namespace FontTables.Cvt
{
    /// <summary>
    /// Holds the data of the control value table as raw bytes.
    /// </summary>
    internal class ControlValueTable : GlyphModel.GlyphBase
    {
        byte[] payload;
        /// <summary>
        /// Constructs a new raw table, reading its data from the supplied table entry.
        /// </summary>
        /// <param name="entry">
        /// The table entry to read the data from.
        /// </param>
        /// <param name="font">The font the table belongs to.</param>
        public ControlValueTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font)
            : base(font)
        {
            FontFile.FontReader bytes = entry.Reader;
            bytes.Seek(entry.Info.Offset);
            Payload(bytes.ReadBytes((int)(entry.Info.Size)));
        }


        public ControlValueTable(OpenTypeFonts.OpenTypeFont font)
            : base(font)
        {
            Payload(Array.Empty<byte>());
        }

        /// <summary>
        /// Returns the raw data backing the table.
        /// </summary>
        public byte[] Payload() => payload;

        /// <summary>
        /// Changes the raw data backing the table.
        /// </summary>
        /// <param name="value">The new value to be set.</param>
        public void Payload(byte[] value) => payload = value;

        /// <summary>
        /// The number of bytes in the raw data backing the table.
        /// </summary>
        public override uint Length => (uint)Payload().Length;

        /// <summary>
        /// Writes the raw table.
        /// </summary>
        /// <param name="writer">The writer to write the table to.</param>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteBytes(Payload());
        }
    }
}
