using System.Collections.Generic;

namespace CharMapTable
{
    /// <summary>
    /// One subtable of a font's cmap table: the mapping from character codes to glyph ids for one
    /// platform and encoding.
    /// </summary>
    internal abstract class CharMapSubtable
    {
        private readonly ushort format;
        private readonly ushort platformId;
        private readonly ushort encodingId;
        private uint language;

        protected CharMapSubtable(ushort format, ushort platformId, ushort encodingId)
        {
            this.format = format;
            this.platformId = platformId;
            this.encodingId = encodingId;
        }

        public ushort GetFormat()
        {
            return format;
        }

        public ushort GetPlatformId()
        {
            return platformId;
        }

        public ushort GetEncodingId()
        {
            return encodingId;
        }

        public uint GetLanguage()
        {
            return language;
        }

        public void SetLanguage(uint value)
        {
            language = value;
        }

        /// <summary>
        /// The byte length of the subtable as Write writes it.
        /// </summary>
        public abstract uint Length { get; }

        public abstract void Write(Writing.FontWriter writer);

        /// <summary>
        /// The glyph id of a character code; 0 (the missing glyph) when the code is not mapped.
        /// </summary>
        public abstract uint GetGlyphIndex(uint characterId);

        /// <summary>
        /// Every character code that maps to the glyph; empty when none does.
        /// </summary>
        public abstract List<uint> GetCodePoints(uint glyphId);

        public abstract int MappedCodeCount();

        public abstract int FirstCode();

        public abstract int LastCode();
    }
}
