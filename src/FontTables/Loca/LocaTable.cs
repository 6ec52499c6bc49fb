/*
 * Holds the glyph data offsets, one more than the glyph count, read in the short or long form
 * chosen by the font header. On output, maxOffset, updated on each AddOffset, decides whether
 * Length, GetIndexFormat and Write use 2-byte or 4-byte entries, so those three agree with each
 * other.
 */
using System.Collections.Generic;

namespace FontTables.Loca
{
    internal class LocaTable : GlyphModel.GlyphBase
    {
        public LocaTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            offsets = new System.Collections.Generic.List<uint>();
            // The header and maximum profile must be loaded before this table; if either is
            // missing, an ExtractionException is thrown.
            if (font.Head == null)
            {
                throw new Exceptions.ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587886649));
            }
            if (font.MaximumProfile == null)
            {
                throw new Exceptions.ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730591796));
            }
            short indexFormat = font.Head.indexToLocFormat;
            ushort glyphCount = font.MaximumProfile.numGlyphs;
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            if (indexFormat == 0)
            {
                // The loop runs glyphCount+1 times because the final offset marks the end of the
                // last glyph's data.
                for (int i = 0; i <= (int)glyphCount; i++)
                {
                    // The short form stores half the offset: a stored 100 becomes 200.
                    AddOffset((uint)(reader.ReadUInt16() * 2));
                }
                return;
            }
            if (indexFormat != 1)
            {
                throw new Exceptions.ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294709047));
            }
            for (int i = 0; i <= (int)glyphCount; i++)
            {
                AddOffset(reader.ReadUInt32());
            }
        }

        public LocaTable(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            offsets = new System.Collections.Generic.List<uint>();
        }

        public void AddOffset(
              uint offset)
        {
            offsets.Add(offset);
            // maxOffset is derived from its prior value and the new offset via CallProxy.Invoke;
            // every size and format choice below reads it.
            maxOffset = CallProxy.Invoke(maxOffset, offset, CallProxy.Target);
        }

        public uint GetOffset(
              int index)
        {
            return offsets[index];
        }

        public uint GetOffsetLength(
              int index)
        {
            // A glyph's data size is the gap to the next offset, so index must be below the offset
            // count minus one; offsets 200 and 260 give 60.
            return offsets[index + 1] - offsets[index];
        }

        public override uint Length
        {
            get
            {
                // At or below 65535 each entry takes 2 bytes, and above it 4: eleven offsets give
                // 22 or 44.
                if (maxOffset <= 65535U)
                {
                    return (uint)(offsets.Count * 2);
                }
                return (uint)(offsets.Count * 4);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public short GetIndexFormat()
        {
            return (short)((maxOffset > 65535U) ? 1 : 0);
        }

        public override void Write(Writing.FontWriter writer)
        {
            if (maxOffset <= 65535U)
            {
                using (System.Collections.Generic.List<uint>.Enumerator enumerator = offsets.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        uint offset = enumerator.Current;
                        writer.WriteUInt16((ushort)(offset / 2U));
                    }
                    return;
                }
            }
            foreach (uint offset in offsets)
            {
                writer.WriteUInt32(offset);
            }
        }

        private readonly System.Collections.Generic.List<uint> offsets;

        private uint maxOffset;
    }
}
