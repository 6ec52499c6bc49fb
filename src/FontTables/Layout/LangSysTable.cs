using System.Collections.Generic;

namespace FontTables.Layout
{
    internal class LangSysTable
    {
        public LangSysTable(FontFile.FontReader reader)
        {
            // Skips the leading 16-bit field; the next value is kept as headerValue and is
            // followed by a count and that many 16-bit glyph ids.
            reader.Seek(reader.GetPosition() + 2L);
            headerValue = reader.ReadUInt16();
            ushort count = reader.ReadUInt16();
            glyphIds = new System.Collections.Generic.List<ushort>();
            for (int i = 0; i < (int)count; i++)
            {
                glyphIds.Add(reader.ReadUInt16());
            }
        }

        private readonly System.Collections.Generic.List<ushort> glyphIds;

        private readonly ushort headerValue;
    }
}
