/*
 * Holds the glyph descriptions of a font's glyph data table, indexed by glyph ID. The reading
 * constructor takes the glyph count from the maximum profile and each glyph's offset and length
 * from the location table, seeking from the table start. Empty glyphs are kept as null entries so
 * that indices stay aligned with glyph IDs. Length and Write both skip null entries and pad each
 * glyph to a four-byte boundary.
 */
using Exceptions;
using FontTables.Loca;
using GlyphData;
using System.Collections.Generic;
using System.Reflection;

namespace GlyphTables
{
    [DefaultMember("Item")]
    internal class GlyphCollection : GlyphModel.GlyphBase
    {
        private readonly List<GlyphDescription> glyphs;

        public GlyphCollection(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            glyphs = new List<GlyphDescription>();
            // The maximum profile and the location table must already be loaded on the font, or
            // extraction fails here.
            if (font.MaximumProfile == null)
            {
                throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726078793));
            }
            if (font.Locations == null)
            {
                throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209551354));
            }
            ushort glyphCount = font.MaximumProfile.numGlyphs;
            LocaTable locaTable = font.Locations;
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            long start = reader.GetPosition();
            for (int i = 0; i < glyphCount; i++)
            {
                // A zero length means the glyph has no outline, and storing null keeps every later
                // glyph at its own ID.
                uint length = locaTable.GetOffsetLength(i);
                if (length == 0)
                {
                    glyphs.Add(null);
                    continue;
                }
                // Offsets are relative to the table start rather than to the previous glyph, so
                // each glyph is reached by an absolute seek.
                reader.Seek(start + locaTable.GetOffset(i));
                GlyphDescription item = GlyphDescription.Read(reader);
                glyphs.Add(item);
            }
        }

        /// <summary>
        /// Creates an empty collection to be filled through AddGlyph.
        /// </summary>
        public GlyphCollection(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            glyphs = new List<GlyphDescription>();
        }

        public void AddGlyph(GlyphDescription glyph)
        {
            glyphs.Add(glyph);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetCount()
        {
            return glyphs.Count;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public GlyphDescription GetGlyph(int index)
        {
            return glyphs[index];
        }

        /// <summary>
        /// Removing an entry shifts every later glyph down by one index.
        /// </summary>
        public void RemoveGlyphAt(int index)
        {
            glyphs.RemoveAt(index);
        }

        public override uint Length
        {
            get
            {
                uint total = 0;
                foreach (GlyphDescription item in glyphs)
                {
                    if (item != null)
                    {
                        // Rounds each glyph length up to a multiple of four, so 13 becomes 16 and
                        // 16 stays 16, while null entries add nothing.
                        total += (item.Length + 3u) & ~3u;
                    }
                }
                return total;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            long start = writer.GetPosition();
            foreach (GlyphDescription item in glyphs)
            {
                if (item == null)
                {
                    continue;
                }
                item.Write(writer);
                // Padding is computed from the bytes written since this table began; for example,
                // 13 bytes written gives 3 zero bytes, bringing the total to 16.
                long written = writer.GetPosition() - start;
                if (written % 4 != 0)
                {
                    long padding = 4 - written % 4;
                    for (int i = 0; i < padding; i++)
                    {
                        writer.WriteByte(0);
                    }
                }
            }
        }
    }
}
