using System;
using System.Collections.Generic;
using System.Linq;

namespace FontCharacterMaps
{
    /// <summary>
    /// Contains mappings between character identifiers and glyph identifiers, organised in segments of consecutive
    /// character codes (format 4).
    /// </summary>
    internal class CharacterMapFormat4 : CharMapTable.CharMapSubtable
    {
        private readonly SortedDictionary<Segment, ushort[]> segments;
        private readonly Dictionary<uint, List<uint>> codePointsByGlyph;

        /// <summary>
        /// Constructs a new format 4 character to glyph index mapping.
        /// </summary>
        /// <param name="reader"> The reader from which to read the mapping. </param>
        /// <param name="p_PlatformId">The platform ID which the mapping is for.</param>
        /// <param name="p_upEncodingId">The platform-specific encoding ID which the mapping is for.</param>
        public CharacterMapFormat4(FontFile.FontReader reader, ushort p_PlatformId, ushort p_upEncodingId)
            : base(4, p_PlatformId, p_upEncodingId)
        {
            segments = new SortedDictionary<Segment, ushort[]>();
            reader.ReadUInt16();//length
            SetLanguage(reader.ReadUInt16());//language
            int segcount = reader.ReadUInt16() / 2;
            reader.ReadUInt16();//searchrange
            reader.ReadUInt16();//entry selector
            reader.ReadUInt16();//rangeshift
            ushort[] EndCount = new ushort[segcount];
            ushort[] StartCount = new ushort[segcount];
            short[] idDelta = new short[segcount];

            codePointsByGlyph = new Dictionary<uint, List<uint>>();

            for (int i = 0; i < segcount; i++)
            {
                EndCount[i] = reader.ReadUInt16();
            }

            reader.ReadUInt16();//reserved pad. should be zero

            for (int i = 0; i < segcount; i++)
            {
                StartCount[i] = reader.ReadUInt16();
            }
            for (int i = 0; i < segcount; i++)
            {
                idDelta[i] = reader.ReadInt16();
            }
            for (int i = 0; i < segcount; i++)
            {
                ushort offset = reader.ReadUInt16();
                if (EndCount[i] < StartCount[i])
                {
                    continue;
                }
                if (offset == 0)
                {
                    AddDeltaSegment(StartCount[i], EndCount[i], idDelta[i]);
                }
                else
                {
                    long oldPos = reader.GetPosition() - 2 + offset;
                    int elems = EndCount[i] - StartCount[i] + 1;
                    ushort[] tmp = new ushort[elems];
                    //Save the current position to restore it afterwards
                    long tmpPos = reader.GetPosition();
                    reader.Seek(oldPos);
                    for (int j = 0; j < elems; j++)
                    {
                        tmp[j] = reader.ReadUInt16();
                        tmp[j] = tmp[j] == 0 ? (ushort)0 : (ushort)(tmp[j] + idDelta[i]);
                    }
                    AddGlyphArraySegment(StartCount[i], EndCount[i], tmp);
                    reader.Seek(tmpPos);
                }
            }
        }

        /// <summary>
        /// Constructs a new format 4 character to glyph index mapping.
        /// </summary>
        /// <param name="platformid">The platform ID which the mapping is for.</param>
        /// <param name="encodingid">The platform-specific encoding ID which the mapping is for.</param>
        public CharacterMapFormat4(ushort platformid, ushort encodingid)
            : base(4, platformid, encodingid)
        {
            segments = new SortedDictionary<Segment, ushort[]>();
            //We treat all additional as Unicode
            SetLanguage(0);
            codePointsByGlyph = new Dictionary<uint, List<uint>>();
        }

        /// <summary>
        /// The number of segments being used by this table. This is the number of groups of character codes which map onto sequences
        /// of glyph identifiers.
        /// </summary>
        public ushort SegmentCount()
        {
            return (ushort)segments.Count;
        }

        /// <summary>
        /// Returns the glyph identifier for the specified character identifier.
        /// </summary>
        /// <param name="characterId">
        /// The character identifier to get the glyph identifier for.
        /// </param>
        /// <returns>
        /// The glyph identifier for the supplied character identifier.
        /// </returns>
        public override uint GetGlyphIndex(uint characterId)
        {
            foreach (KeyValuePair<Segment, ushort[]> keys in segments)
            {
                Segment key = keys.Key;
                if (key.EndCode >= characterId)
                {
                    if (key.StartCode <= characterId)
                    {
                        if (key.HasGlyphArray)
                        {
                            return keys.Value[(int)characterId - key.StartCode];
                        }
                        else
                        {
                            ushort ret = (ushort)(((long)characterId + key.IdDelta) % 65536);
                            return ret;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            return 0;
        }

        public override List<uint> GetCodePoints(uint gid)
        {
            if (codePointsByGlyph.TryGetValue(gid, out List<uint> ret))
                return ret;
            return new List<uint>();
        }
        public void AddGlyphArraySegment(ushort startchar, ushort endchar, ushort[] idrangeoffsets)
        {
            Segment key = new Segment(startchar, endchar, 0, true);
            segments.Remove(key);
            segments.Add(key, idrangeoffsets);
            for (ushort i = startchar; i <= endchar && i >= startchar; i++)
            {
                ushort gid = idrangeoffsets[i - startchar];
                if (gid != 0)
                {
                    if (!codePointsByGlyph.TryGetValue(gid, out List<uint> codes))
                    {
                        codes = new List<uint>();
                        codePointsByGlyph[gid] = codes;
                    }
                    codes.Add(i);
                }
            }
        }

        public void AddDeltaSegment(ushort startchar, ushort endchar, short iddelta)
        {
            Segment key = new Segment(startchar, endchar, iddelta, false);
            segments.Remove(key);
            segments.Add(key, null);
            for (int i = startchar; i <= endchar && i >= startchar; i++)
            {
                uint gid = (ushort)(i + iddelta);
                if (gid != 0)
                {
                    if (!codePointsByGlyph.TryGetValue(gid, out List<uint> codes))
                    {
                        codes = new List<uint>();
                        codePointsByGlyph[gid] = codes;
                    }
                    codes.Add((uint)i);
                }
            }
        }

        /// <summary>
        /// The length of the cmap record.
        /// </summary>
        public override uint Length
        {
            get
            {
                int ret = 16;
                ret += segments.Count * 8;
                foreach (Segment key in segments.Keys)
                {
                    if (key.HasGlyphArray)
                    {
                        ret += segments[key].Length * 2;
                    }
                }
                return (ushort)ret;
            }
        }

        /// <summary>
        /// Returns the searchRange parameter which is used to help specify a binary search algorithm for the character mapping.
        /// </summary>
        public ushort SearchRange()
        {
            return (ushort)(2 * Math.Pow(2, Math.Floor(Math.Log(SegmentCount()) / Math.Log(2))));
        }

        /// <summary>
        /// Returns the entrySelector parameter which can be used to help specify a binary search algorithm for the character mapping.
        /// </summary>
        public ushort EntrySelector()
        {
            return (ushort)(Math.Log(SearchRange() / 2) / Math.Log(2));
        }

        /// <summary>
        /// Returns the rangeShift parameter, which can be used to help specify a binary search algorithm for the character mapping.
        /// </summary>
        public ushort RangeShift()
        {
            return (ushort)(2 * SegmentCount() - SearchRange());
        }

        /// <summary>
        /// Writes the cmap record to the specified writer.
        /// </summary>
        /// <param name="writer">The writer to which the record should be written.</param>
        public override void Write(Writing.FontWriter writer)
        {
            long tablestart = writer.GetPosition();
            writer.WriteUInt16(4);
            writer.WriteUInt16((ushort)Length);
            writer.WriteUInt16((ushort)GetLanguage());//language
            writer.WriteUInt16((ushort)(SegmentCount() * 2));
            writer.WriteUInt16(SearchRange());
            writer.WriteUInt16(EntrySelector());
            writer.WriteUInt16(RangeShift());

            foreach (Segment segment in segments.Keys)
            {
                writer.WriteUInt16(segment.EndCode);
            }

            writer.WriteUInt16(0);

            foreach (Segment hw in segments.Keys)
            {
                writer.WriteUInt16(hw.StartCode);
            }
            foreach (Segment segment in segments.Keys)
            {
                writer.WriteInt16(segment.HasGlyphArray ? (short)0 : segment.IdDelta);
            }

            //Map gids
            int glyphstart = 16 + 8 * SegmentCount();
            foreach (Segment segment in segments.Keys)
            {
                if (segment.HasGlyphArray)
                {
                    writer.WriteUInt16((ushort)(glyphstart - (writer.GetPosition() - tablestart)));
                    glyphstart += segments[segment].Length * 2;
                }
                else
                {
                    writer.WriteUInt16(0);
                }
            }
            foreach (Segment segment in segments.Keys)
            {
                if (segment.HasGlyphArray)
                {
                    foreach (ushort gid in segments[segment])
                    {
                        writer.WriteUInt16(gid);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of character codes covered by all segments.
        /// </summary>
        public override int MappedCodeCount()
        {
            int min = 0;
            foreach (Segment segment in segments.Keys)
            {
                min += segment.EndCode - segment.StartCode + 1;
            }
            return min;
        }

        /// <summary>
        /// Returns the minimum unicode character for which this mapping contains an entry.
        /// </summary>
        public override int FirstCode() => segments.First().Key.StartCode;

        /// <summary>
        /// Returns the maximum unicode character for which this mapping contains an entry.
        /// </summary>
        public override int LastCode() => segments.Last().Key.EndCode;

        /// <summary>
        /// Represents a set of glyph identifiers which correspond to a contiguous range of character identifiers.
        /// </summary>
        internal struct Segment : IComparable<Segment>
        {
            /// <summary>
            /// The first character in the array.
            /// </summary>
            public ushort StartCode;

            /// <summary>
            /// The last character in the array.
            /// </summary>
            public ushort EndCode;

            /// <summary>
            /// The constant added to character codes to compute the glyph indices.
            /// </summary>
            public short IdDelta;

            /// <summary>
            /// Whether the glyph identifiers are taken from a glyph index array (true) or computed by adding the delta
            /// to the character codes (false).
            /// </summary>
            public bool HasGlyphArray;

            /// <summary>
            /// Constructs a new Segment for a format 4 cmap table.
            /// </summary>
            /// <param name="start">The first character in the array.</param>
            /// <param name="end">The last character in the array.</param>
            /// <param name="iddelta">The constant to add to character codes to compute the glyph indices.</param>
            /// <param name="iddeltaisoffset">
            /// Whether the glyph identifiers are taken from a glyph index array (true) or computed by adding the delta
            /// to the character codes (false).
            /// </param>
            public Segment(ushort start, ushort end, short iddelta, bool iddeltaisoffset)
            {
                StartCode = start;
                EndCode = end;
                IdDelta = iddelta;
                HasGlyphArray = iddeltaisoffset;
            }

            /// <summary>
            /// Used to sort segments in the binary search tree for the character map.
            /// </summary>
            /// <remarks>Note is used by the binary search tree.</remarks>
            public int CompareTo(Segment other) => EndCode - other.EndCode;
        }
    }
}
