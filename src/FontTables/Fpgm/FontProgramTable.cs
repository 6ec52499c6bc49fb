/*
 * Keeps a table as an opaque byte array. The reading constructor copies Size bytes from the
 * entry's offset, and the other constructor starts with an empty array. Length and Write both use
 * whatever array SetData last stored, so the reported size always matches the bytes emitted.
 */
using System;

namespace FontTables.Fpgm
{
    internal class FontProgramTable : GlyphModel.GlyphBase
    {
        private byte[] data;

        public FontProgramTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            SetData(reader.ReadBytes((int)entry.Info.Size));
        }

        public FontProgramTable(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            SetData(Array.Empty<byte>());
        }

        [System.Runtime.CompilerServices.SpecialName]
        public byte[] GetData()
        {
            return data;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetData(byte[] value)
        {
            data = value;
        }

        public override uint Length => (uint)GetData().Length;

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteBytes(GetData());
        }
    }
}
