/*
 * Builds a reduced copy of an OpenType font that holds only a chosen set of glyphs plus the glyphs
 * their composites reference. BuildGlyphMap is the entry point: it fills the shared glyphIds and
 * glyphMap fields, and every Create and Build helper reads them afterwards. Glyph id 0 is kept
 * first, and kept glyphs get new ids 1, 2, 3 in ascending source-id order. For TrueType outlines,
 * the glyph, location, metric, cmap and post tables are rebuilt under the new ids. For CFF
 * outlines, source glyph ids are kept and the CFF data is rewritten with unused charstrings and
 * subroutines blanked.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OpenTypeFonts;
using CffFormat;
using GlyphNaming;
using CmapSubtables;
using FontMetrics;
using IndexTables;
using Fonts.Post;
using Writing;
using FontTables.Maxp;
using FontTables.Hhea;
using FontTables.Head;
using FontTables.Loca;
using FontTables.Hmtx;
using FontTables.Cvt;
using GlyphTables;
using GlyphData;
using FontGlyphs;
using ComponentGlyphs;
using FontCharacterMaps;
using ByteEncodingMaps;
using SegmentedCoverageMaps;
using SfntTables;
using Exceptions;
using ReaderErrors;
using CharStrings;
using CharStringAnalysis;
using PrivateDicts;
#endregion
namespace FontSubsetting
{
    /// <summary>
    /// Produces the subset font and exposes the old-to-new glyph id map through GetCharacterMap. It
    /// holds per-subset state, so BuildGlyphMap must run before GetCharacterMap returns anything
    /// but null.
    /// </summary>
    internal class TrueTypeSubsetter : CharMapProvider
    {
        /// <summary>
        /// Font every table is copied or derived from; it is never modified here.
        /// </summary>
        private readonly OpenTypeFont sourceFont;
        /// <summary>
        /// Source glyph ids to keep, in ascending order. This is the caller's own set, so the
        /// components added by BuildGlyphMap also appear in the caller's set.
        /// </summary>
        private SortedSet<uint> glyphIds;
        /// <summary>
        /// Maps each source glyph id in glyphIds to its new id, numbered from 1 so new id 0 stays
        /// for the glyph copied from source id 0.
        /// </summary>
        private Dictionary<uint,uint> glyphMap;
        /// <summary>
        /// Name table that this class only stores and hands back.
        /// </summary>
        private GlyphNameTable glyphNames;
        /// <summary>
        /// Rejects fonts the subsetter cannot handle before any work starts. The font needs
        /// glyf-style glyphs or a CFF table, a character map, and a Windows-platform cmap subtable
        /// (platform 3, encoding 1 for Unicode BMP or encoding 0 for Symbol).
        /// </summary>
        public TrueTypeSubsetter(OpenTypeFont font)
        {
            sourceFont = font;
            if (sourceFont.Glyphs == null && sourceFont.CffTable == null)
            {
                throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294708313));
            }
            if (sourceFont.CharacterMap == null)
            {
                throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987976876));
            }
            if (sourceFont.CharacterMap.GetSubtable(3u, 1) == null && sourceFont.CharacterMap.GetSubtable(3u, 0) == null)
            {
                throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717637609));
            }
        }
        
        public GlyphNameTable GlyphNames()
        {
            return glyphNames;
        }

        public void SetGlyphNames(GlyphNameTable names)
        {
            glyphNames = names;
        }
        
        /// <summary>
        /// Returns the source-to-new glyph id map built by BuildGlyphMap, or null if BuildGlyphMap
        /// has not run yet.
        /// </summary>
        public override Dictionary<uint, uint> GetCharacterMap()
        {
            return glyphMap;
        }
        
        /// <summary>
        /// Computes the final glyph set, numbers it, then builds the subset tables in dependency
        /// order. Metrics come before the horizontal header, which needs their count. Glyphs come
        /// before loca, which needs their lengths. Loca comes before head, which records loca's
        /// index format. The method returns the assembled subset font.
        /// </summary>
        public override CmapSubtable BuildGlyphMap(SortedSet<uint> glyphs)
		{
            glyphIds = glyphs;
            glyphMap = new Dictionary<uint, uint>();
            // Numbering starts at 1 because slot 0 is filled by source glyph 0 in the metric,
            // glyph and loca tables.
            uint nextId = 1u;
            // Components are gathered into a separate set because glyphIds cannot be modified
            // while the first loop enumerates it.
            SortedSet<uint> components = new SortedSet<uint>();
            foreach (uint glyphId in glyphIds)
            {
                CollectComponents(glyphId, components);
            }
            foreach (uint component in components)
            {
                glyphIds.Add(component);
            }
            // Ids are assigned in the set's ascending order. For example, kept ids {3, 7, 40} map
            // to 1, 2 and 3, which matches the order the glyph and metric tables are filled in.
            foreach (var glyphId in glyphIds)
            {
                glyphMap.Add(glyphId, nextId);
                nextId = nextId + 1;
            }
            // Stays 0 for CFF fonts, which have no loca table.
            short indexFormat = 0;
            OpenTypeFont subset = new OpenTypeFont();
            // CFF subsets keep source glyph ids, so hmtx, cmap and post are shared with the source
            // unchanged. Only TrueType subsets rebuild them under the new numbering.
            if (sourceFont.IsCffFont())
            {
                subset.HorizontalMetrics = sourceFont.HorizontalMetrics;
                subset.CharacterMap = sourceFont.CharacterMap;
                subset.Post = sourceFont.Post;
            }
            else
            {
                subset.HorizontalMetrics = CreateHorizontalMetrics(subset);
                subset.CharacterMap = CreateCharMapCollection(subset);
                subset.Post = CreatePostTable(subset);
            }
            if (sourceFont.IsCffFont())
            {
                subset.CffTable = CreateCffTable(subset);
            }
            else
            {
                subset.Glyphs = CreateGlyphCollection(subset);
                subset.Locations = CreateLocaTable(subset, subset.Glyphs);
                if (sourceFont.ControlValues != null)
                {
                    subset.ControlValues = CopyControlValueTable(subset);
                }
                if (sourceFont.FontProgram != null)
                {
                    subset.FontProgram = CopyFontProgramTable(subset);
                }
                if (sourceFont.ControlValueProgram != null)
                {
                    subset.ControlValueProgram = CopyControlValueProgramTable(subset);
                }
                // The index format chosen by the new loca table must be written into head, or
                // readers would misread the offsets.
                indexFormat = subset.Locations.GetIndexFormat();
            }
            subset.Head = CreateFontHeader(subset, indexFormat);
            subset.HorizontalHeader = CreateHorizontalHeader(subset, subset.HorizontalMetrics.GetCount());
            subset.MaximumProfile = CreateMaximumProfile(subset);
			return subset;
		}

        /// <summary>
        /// Copies the post header fields and, for version 2.0 tables, re-registers each kept
        /// glyph's name under its new id.
        /// </summary>
        private PostTable CreatePostTable(OpenTypeFont font)
        {
            // Kept glyphs plus the glyph in slot 0.
            ushort glyphCount = (ushort) (glyphIds.Count + 1);
            PostTable source = sourceFont.Post;
            PostTable post = new PostTable(font, glyphCount) {Version = source.Version, ItalicAngle = source.ItalicAngle};
            post.SetUnderlinePosition(source.GetUnderlinePosition());
            post.SetUnderlineThickness(source.GetUnderlineThickness());
            post.SetFixedPitch(source.GetFixedPitch());
            post.SetMinMemType42(source.GetMinMemType42());
            post.SetMaxMemType42(source.GetMaxMemType42());
            post.SetMinMemType1(source.GetMinMemType1());
            post.SetMaxMemType1(source.GetMaxMemType1());
            var result = post;
            // 131072 is 0x00020000, version 2.0 in 16.16 fixed point, the only version here that
            // carries per-glyph names.
            if (source.Version == 131072U)
            {
                foreach (uint glyphId in glyphIds)
                {
                    int newId = GetNewGlyphId(glyphId);
                    string name = source.GetGlyphName(glyphId);
                    result.AddExtraName(newId, name);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Rewrites the CFF data for the kept glyphs. Each piece is built as a separate byte array
        /// first. The top DICT size is then predicted so the absolute offsets it must contain can
        /// be computed. Finally the pieces are concatenated in this order: header, Name INDEX, Top
        /// DICT INDEX, String INDEX, Global Subrs, encoding, charset, CharStrings, Private DICT,
        /// local Subrs.
        /// </summary>
        private FontTables.Cff.CffTable CreateCffTable(OpenTypeFont font)
        {
            byte[] header;
            byte[] nameIndex;
            byte[] charStrings;
            byte[] localSubrs;
            byte[] globalSubrs;
            byte[] stringIndex;
            byte[] encoding;
            byte[] charset;
            byte[] topDict;
            byte[] privateDict;
            using (FontFile.FontReader fontReader = new FontFile.FontReader(sourceFont.CffTable.GetData()))
            using (CffReader cff = new CffReader(fontReader))
            {
                // Subroutine usage must be known before the subroutine INDEXes are built, because
                // unused entries are blanked rather than removed.
                var usedSubrs = CollectUsedSubrs(cff);
                header = BuildHeader(cff);
                nameIndex = BuildNameIndex(cff);
                charStrings = BuildCharStringsIndex(cff);
                localSubrs = BuildSubrsIndex(cff.GetLocalSubrsIndex(0), usedSubrs.Item1);
                globalSubrs = BuildSubrsIndex(cff.GetGlobalSubrsIndex(), usedSubrs.Item2);
                stringIndex = CopyStringIndex(cff);
                encoding = CopyEncoding(cff);
                charset = CopyCharset(cff);
                // Starts from the source Top DICT INDEX size and adds the growth from rewriting
                // every offset operand as a 5-byte integer. For example, a CharStrings offset that
                // took 3 bytes grows by 2.
                int topDictSize = (int) cff.GetTopDictIndex().Size;
                int privateSize = (int) cff.GetPrivateDict(0).Size;
                // Charset values 0, 1 and 2 name predefined charsets and are copied as-is, so only
                // a real offset changes size.
                if (cff.GetTopDict(0).CharsetOffset() != 0 && cff.GetTopDict(0).CharsetOffset() != 1 && cff.GetTopDict(0).CharsetOffset() != 2)
                {
                    topDictSize += 5 - cff.GetTopDict(0).GetCharsetOperandSize();
                }
                // Encoding values 0 and 1 are predefined encodings and keep their original
                // operand.
                if (cff.GetTopDict(0).Encoding != 0 && cff.GetTopDict(0).Encoding != 1)
                {
                    topDictSize += 5 - cff.GetTopDict(0).GetEncodingOperandSize();
                }
                topDictSize += 5 - cff.GetTopDict(0).GetCharStringsOperandSize();
                topDictSize += 5 - cff.GetTopDict(0).GetPrivateSizeOperandSize();
                topDictSize += 5 - cff.GetTopDict(0).GetPrivateOffsetOperandSize();
                // A Private DICT without a Subrs entry reports operand size 0 and keeps its size.
                if (cff.GetPrivateDict(0).GetSubrsOperandSize() > 0)
                {
                    privateSize += 5 - cff.GetPrivateDict(0).GetSubrsOperandSize();
                }
                // Offsets follow the write order below. For example, a 4-byte header, 15-byte Name
                // INDEX, 60-byte Top DICT INDEX, 100-byte String INDEX and 50-byte Global Subrs
                // put the encoding at 229.
                int encodingOffset = header.Length + nameIndex.Length + topDictSize + stringIndex.Length + globalSubrs.Length;
                int charsetOffset = encodingOffset + encoding.Length;
                int charStringsOffset = charsetOffset + charset.Length;
                int privateOffset = charStringsOffset + charStrings.Length;
                // The Subrs offset in a Private DICT is relative to the DICT's own start. Because
                // local Subrs are written right after it, that offset equals the DICT's size.
                int localSubrsOffset = privateSize;
                // The Top DICT is built last because its operands hold all of the offsets computed
                // above.
                topDict = BuildTopDictIndex(cff, charsetOffset, encodingOffset, charStringsOffset, privateOffset, topDictSize, privateSize);
                privateDict = BuildPrivateDict(cff, localSubrsOffset);
            }
            
            using (MemoryStream output = new MemoryStream())
            {
                using (FontWriter writer = new FontWriter(output))
                {
                    writer.WriteBytes(header);
                    writer.WriteBytes(nameIndex);
                    writer.WriteBytes(topDict);
                    writer.WriteBytes(stringIndex);
                    writer.WriteBytes(globalSubrs);
                    writer.WriteBytes(encoding);
                    writer.WriteBytes(charset);
                    writer.WriteBytes(charStrings);
                    writer.WriteBytes(privateDict);
                    writer.WriteBytes(localSubrs);
                    FontTables.Cff.CffTable table = new FontTables.Cff.CffTable(font);
                    table.SetData(output.ToArray());
                    return table;
                }
            }
        }

        /// <summary>
        /// Writes a one-entry INDEX holding the source's first font name. The layout is count (2
        /// bytes), offSize (1 byte), two offsets, then the data. For example, a 10-byte name gives
        /// end offset 11, offSize 1, and 15 bytes in all.
        /// </summary>
        private static byte[] BuildNameIndex(CffReader reader)
        {
            byte[] name = reader.GetNameIndex().GetBytes(0);
            // INDEX offsets are 1-based, so the end offset is the data length plus one.
            int endOffset = name.Length + 1;
            byte offSize = GetOffSize(endOffset);
            using (MemoryStream stream = new MemoryStream())
            using (FontWriter writer = new FontWriter(stream))
            {
                writer.WriteUInt16(1);
                writer.WriteByte(offSize);
                WriteOffset(writer, 1, offSize);
                WriteOffset(writer, endOffset, offSize);
                writer.WriteBytes(name);
                return stream.ToArray();
            }
        }

        private static byte[] BuildHeader(CffReader reader)
        {
            // Header size 4 is written as the third byte, whatever the source used.
            return new byte[]{reader.GetMajorVersion(), reader.GetMinorVersion(), 4, reader.GetAbsoluteOffSize()};
        }

        /// <summary>
        /// Re-encodes the first Top DICT into a one-entry INDEX. Operands are buffered until their
        /// operator is read. Ordinary entries are copied byte for byte. Charset, Encoding,
        /// CharStrings and Private entries get new 5-byte offsets, so the output length matches the
        /// topDictSize predicted by CreateCffTable.
        /// </summary>
        private static byte[] BuildTopDictIndex(CffReader reader, int charsetOffset, int encodingOffset, int charStringsOffset, int privateOffset, int topDictSize, int privateSize)
        {
            CffIndex topDictIndex = reader.GetTopDictIndex();
            TopDict topDict = reader.GetTopDict(0);
            reader.GetDecoder().SetPosition(topDict.GetOffset());
            // Removes the INDEX overhead from the predicted size: count (2 bytes), offSize (1
            // byte) and two offsets of offSize bytes each.
            int dataSize = topDictSize - 2 - 1 - 2 * topDictIndex.GetOffSize();
            int endOffset = dataSize + 1;
            using (MemoryStream stream = new MemoryStream())
            using (FontWriter writer = new FontWriter(stream))
            {
                writer.WriteUInt16(1);
                writer.WriteByte(topDictIndex.GetOffSize());
                WriteOffset(writer, 1, topDictIndex.GetOffSize());
                WriteOffset(writer, endOffset, topDictIndex.GetOffSize());
                // Raw operand bytes waiting for the next operator. They are cleared after each
                // operator is written.
                List<byte[]> operands = new List<byte[]>();
                while (reader.GetDecoder().GetPosition() < topDict.GetOffset() + topDict.Size)
                {
                    byte op = reader.GetDecoder().ReadByte();
                    // Byte 29 starts a 4-byte integer operand.
                    if (op == 29)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        byte b2 = reader.GetDecoder().ReadByte();
                        byte b3 = reader.GetDecoder().ReadByte();
                        byte b4 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1, b2, b3, b4});
                        continue;
                    }
                    // Byte 28 starts a 2-byte integer operand.
                    if (op == 28)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        byte b2 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1, b2});
                        continue;
                    }
                    // Bytes 32 to 246 are complete one-byte integers.
                    if (op >= 32 && op <= 246)
                    {
                        operands.Add(new[] {op});
                        continue;
                    }
                    // Bytes 247 to 254 are two-byte integers, positive and then negative. Both
                    // halves are copied the same way.
                    if (op >= 247 && op <= 250)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1});
                        continue;
                    }
                    if (op >= 251 && op <= 254)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1});
                        continue;
                    }
                    // Byte 30 starts a real number packed in nibbles. Bytes are read until one
                    // contains the 0xf end nibble.
                    if (op == 30)
                    {
                        List<byte> real = new List<byte> {op};
                        bool done = false;
                        while (!done)
                        {
                            byte value = reader.GetDecoder().ReadByte();
                            real.Add(value);
                            int[] nibbles = {value / 16, value % 16};
                            foreach (int nibble in nibbles)
                            {
                                if (nibble > 14)
                                {
                                    if (nibble == 15)
                                    {
                                        done = true;
                                    }
                                    else
                                    {
                                        throw new ReaderException();
                                    }
                                }
                            }
                        }
                        operands.Add(real.ToArray());
                        continue;
                    }
                    // Bytes 0 to 21 are operators. Any other byte that is not an operand start
                    // ends the DICT with a read error.
                    if (op <= 21)
                    {
                        if (op != 12)
                        {
                            // Operator 15 is charset. A predefined charset keeps its original
                            // operand; a real one points at the relocated charset.
                            if (op == 15)
                            {
                                if (topDict.CharsetOffset() == 0 || topDict.CharsetOffset() == 1 || topDict.CharsetOffset() == 2)
                                {
                                    foreach (byte[] operand in operands)
                                    {
                                        writer.WriteBytes(operand);
                                    }
                                }
                                else
                                {
                                    WriteInt32Operand(writer, charsetOffset);
                                }
                            }
                            else if (op == 16)
                            {
                                if (topDict.Encoding == 0 || topDict.Encoding == 1)
                                {
                                    foreach (byte[] operand in operands)
                                    {
                                        writer.WriteBytes(operand);
                                    }
                                }
                                else
                                {
                                    WriteInt32Operand(writer, encodingOffset);
                                }
                            }
                            else if (op == 17)
                            {
                                WriteInt32Operand(writer, charStringsOffset);
                            }
                            else if (op == 18)
                            {
                                // Operator 18 is Private and takes two operands, size then offset,
                                // in that order.
                                WriteInt32Operand(writer, privateSize);
                                WriteInt32Operand(writer, privateOffset);
                            }
                            else
                            {
                                foreach (byte[] operand in operands)
                                {
                                    writer.WriteBytes(operand);
                                }
                            }
                            
                            // The operator byte follows its operands, as DICT syntax requires.
                            stream.WriteByte(op);
                        }
                        else
                        {
                            // Operator 12 is an escape followed by a second byte. Its operands are
                            // copied unchanged.
                            byte secondByte = reader.GetDecoder().ReadByte();
                            foreach (byte[] operand in operands)
                            {
                                writer.WriteBytes(operand);
                            }
                            stream.WriteByte(op);
                            stream.WriteByte(secondByte);
                        }
                        operands = new List<byte[]>();
                        continue;
                    }
                    throw new ReaderException(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268188612));
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Copies the first Private DICT entry by entry using the same operand parsing as
        /// BuildPrivateDict's Top DICT counterpart. Only the Subrs operator (19) is rewritten, as a
        /// 5-byte offset to the local Subrs placed directly after this DICT.
        /// </summary>
        private static byte[] BuildPrivateDict(CffReader reader, int localSubrsOffset)
        {
            PrivateDict privateDict = reader.GetPrivateDict(0);
            reader.GetDecoder().SetPosition(privateDict.GetOffset());
            using (MemoryStream stream = new MemoryStream())
            using (FontWriter writer = new FontWriter(stream))
            {
                List<byte[]> operands = new List<byte[]>();
                while (reader.GetDecoder().GetPosition() < privateDict.GetOffset() + privateDict.Size)
                {
                    byte op = reader.GetDecoder().ReadByte();
                    if (op == 29)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        byte b2 = reader.GetDecoder().ReadByte();
                        byte b3 = reader.GetDecoder().ReadByte();
                        byte b4 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1, b2, b3, b4});
                    }
                    else if (op == 28)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        byte b2 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1, b2});
                    }
                    else if (op >= 32 && op <= 246)
                    {
                        operands.Add(new[] {op});
                    }
                    else if (op >= 247 && op <= 250)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1});
                    }
                    else if (op >= 251 && op <= 254)
                    {
                        byte b1 = reader.GetDecoder().ReadByte();
                        operands.Add(new[] {op, b1});
                    }
                    else if (op == 30)
                    {
                        List<byte> real = new List<byte> {op};
                        bool done = false;
                        while (!done)
                        {
                            byte value = reader.GetDecoder().ReadByte();
                            real.Add(value);
                            int[] nibbles = {value / 16, value % 16};
                            foreach (int nibble in nibbles)
                            {
                                if (nibble > 14)
                                {
                                    if (nibble == 15)
                                    {
                                        done = true;
                                    }
                                    else
                                    {
                                        throw new ReaderException();
                                    }
                                }
                            }
                        }
                        operands.Add(real.ToArray());
                    }
                    else if (op <= 21)
                    {
                        if (op != 12)
                        {
                            if (op == 19)
                            {
                                WriteInt32Operand(writer, localSubrsOffset);
                            }
                            else
                            {
                                foreach (byte[] operand in operands)
                                {
                                    writer.WriteBytes(operand);
                                }
                            }
                            
                            stream.WriteByte(op);
                        }
                        else
                        {
                            byte secondByte = reader.GetDecoder().ReadByte();
                            foreach (byte[] operand in operands)
                            {
                                writer.WriteBytes(operand);
                            }
                            stream.WriteByte(op);
                            stream.WriteByte(secondByte);
                        }
                        operands = new List<byte[]>();
                        continue;
                    }
                    else
                    {
                        throw new ReaderException(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596817454));
                    }
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes a CFF DICT 4-byte integer: byte 29, then the value high byte first. It always
        /// takes 5 bytes, which is the 5 in the size predictions made in CreateCffTable.
        /// </summary>
        private static void WriteInt32Operand(FontWriter writer, int value)
        {
            writer.WriteByte(29);
            writer.WriteByte((byte)((value >> 24) & 0xff));
            writer.WriteByte((byte)((value >> 16) & 0xff));
            writer.WriteByte((byte)((value >> 8) & 0xff));
            writer.WriteByte((byte)(value & 0xff));
        }

        /// <summary>
        /// Copies the source charset bytes unchanged. The length is found by walking the data,
        /// since the charset has no length field. Predefined charsets return an empty array.
        /// </summary>
        private static byte[] CopyCharset(CffReader reader)
        {
            TopDict topDict = reader.GetTopDict(0);
            CffIndex charStrings = reader.GetCharStringsIndex(0);
            int glyphCount = charStrings.Count;
            int offset = topDict.CharsetOffset();
            // Values 0, 1 and 2 identify predefined charsets and have no bytes in the file.
            if (offset == 0 || offset == 1 || offset == 2)
            {
                return Array.Empty<byte>();
            }
            int length = 0;
            reader.GetDecoder().SetPosition(offset);
            byte format = reader.GetDecoder().ReadByte();
            // Format 0 lists one 2-byte id per glyph except glyph 0. For example, 10 glyphs give 1
            // + 9 × 2 = 19 bytes.
            if (format == 0)
            {
                length = 1 + (glyphCount - 1) * 2;
            }
            else if (format == 1)
            {
                // Format 1 ranges are 3 bytes: a 2-byte first id and a 1-byte count of further
                // glyphs. Each range covers count + 1 glyphs. For example, one range with a count
                // of 8 covers 1 + 1 + 8 = 10 glyphs, so the length is 4.
                length = length + 1;
                int covered = 1;
                while (covered < glyphCount)
                {
                    reader.GetDecoder().ReadUInt16();
                    covered = covered + 1;
                    byte left = reader.GetDecoder().ReadByte();
                    covered += left;
                    length = length + 3;
                }
            }
            else if (format == 2)
            {
                // Format 2 is the same walk, with a 2-byte count, so each range takes 4 bytes.
                length = length + 1;
                int covered = 1;
                while (covered < glyphCount)
                {
                    reader.GetDecoder().ReadUInt16();
                    covered = covered + 1;
                    ushort left = reader.GetDecoder().ReadUInt16();
                    covered += left;
                    length = length + 4;
                }
            }
            else 
            {
                throw new ReaderException(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65967887));
            }
            // The decoder is moved back so the whole measured block is read as raw bytes.
            reader.GetDecoder().SetPosition(offset);
            byte[] data = reader.GetDecoder().ReadBytes(length);
            return data;
        }

        /// <summary>
        /// Copies the source encoding bytes unchanged, measuring them from their format byte.
        /// Predefined encodings 0 and 1 return an empty array.
        /// </summary>
        private static byte[] CopyEncoding(CffReader reader)
        {
            TopDict topDict = reader.GetTopDict(0);
            int offset = topDict.Encoding;
            if (offset == 0 || offset == 1)
            {
                return Array.Empty<byte>();
            }
            int length = 0;
            reader.GetDecoder().SetPosition(offset);
            byte format = reader.GetDecoder().ReadByte();
            // The low 7 bits give the format. Format 0 is the format byte, a code count byte and
            // one byte per code. Format 1 is the format byte, a range count byte and 2 bytes per
            // range.
            if ((format & 0x7F) == 0)
            {
                byte codeCount = reader.GetDecoder().ReadByte();
                length += 2 + codeCount;
            }
            else if ((format & 0x7F) == 1)
            {
                byte rangeCount = reader.GetDecoder().ReadByte();
                length += 2 + 2 * rangeCount;
            }
            else
            {
                throw new ReaderException(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346781380));
            }
            // The high bit marks a supplement block after the main data: a count byte plus 3 bytes
            // per supplement.
            if ((format & 0x80) == 0x80)
            {
                reader.GetDecoder().SetPosition(offset + length);
                byte supplementCount = reader.GetDecoder().ReadByte();
                length += 1 + 3 * supplementCount;
            }
            reader.GetDecoder().SetPosition(offset);
            byte[] data = reader.GetDecoder().ReadBytes(length);
            return data;
        }

        /// <summary>
        /// Copies the String INDEX verbatim, so string ids used by the Top DICT and charset stay
        /// valid.
        /// </summary>
        private static byte[] CopyStringIndex(CffReader reader)
        {
            StringResolver strings = reader.GetStringTable();
            reader.GetDecoder().SetPosition(strings.GetBaseOffset());
            byte[] data = reader.GetDecoder().ReadBytes((int) strings.Size);
            return data;
        }

        /// <summary>
        /// Rebuilds a subroutine INDEX with the same entry count. Unused entries become a single
        /// byte 11, the return operator, so the subroutine numbers referenced by charstrings keep
        /// pointing at the same code.
        /// </summary>
        private static byte[] BuildSubrsIndex(CffIndex index, SortedSet<int> used)
        {
            List<byte[]> entries = new List<byte[]>();
            int dataSize = 0;
            if (index != null)
            {
                for (int i = 0; i < index.Count; i++)
                {
                    if (used.Contains(i))
                    {
                        byte[] entry = index.GetBytes(i);
                        entries.Add(entry);
                        dataSize += entry.Length;
                    }
                    else
                    {
                        // Example: with 3 subroutines and only index 1 used, the entries are [11],
                        // the original bytes, [11].
                        entries.Add(new byte[]{11});
                        dataSize++;
                    }
                }
            }
            int endOffset = dataSize + 1;
            byte offSize = GetOffSize(endOffset);
            using (MemoryStream stream = new MemoryStream())
            using (FontWriter writer = new FontWriter(stream))
            {
                // A missing or empty source INDEX becomes a count of 0 with no offSize or offsets,
                // which is how an empty CFF INDEX is written.
                if (entries.Count > 0)
                {
                    writer.WriteUInt16((ushort) entries.Count);
                    writer.WriteByte(offSize);
                    int offset = 1;
                    WriteOffset(writer, offset, offSize);
                    foreach (byte[] entry in entries)
                    {
                        offset += entry.Length;
                        WriteOffset(writer, offset, offSize);
                    }
                    foreach (byte[] entry in entries)
                    {
                        writer.WriteBytes(entry);
                    }
                }
                else
                {
                    writer.WriteUInt16(0);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Walks charstrings to find every local and global subroutine they call, including calls
        /// made through other subroutines if the decoder follows them. Returns the local set first
        /// and the global set second.
        /// </summary>
        private Tuple<SortedSet<int>, SortedSet<int>> CollectUsedSubrs(CffReader reader)
        {
            SortedSet<int> localSubrs = new SortedSet<int>();
            SortedSet<int> globalSubrs = new SortedSet<int>();
            // Glyph 0 is walked first, so subroutines used by the slot-0 glyph are kept even if it
            // is not in glyphIds.
            CharStringContext context = new CharStringContext(reader, 0, 0);
            CharStringDecoder.Process(context);
            foreach (int index in context.GetUsedLocalSubrs())
            {
                localSubrs.Add(index);
            }
            foreach (int index in context.GetUsedGlobalSubrs())
            {
                globalSubrs.Add(index);
            }
            foreach (uint glyphId in glyphIds)
            {
                int glyph = (int) glyphId;
                CharStringContext glyphContext = new CharStringContext(reader, 0, glyph);
                CharStringDecoder.Process(glyphContext);
                foreach (int index in glyphContext.GetUsedLocalSubrs())
                {
                    localSubrs.Add(index);
                }
                foreach (int index in glyphContext.GetUsedGlobalSubrs())
                {
                    globalSubrs.Add(index);
                }
            }
            return new Tuple<SortedSet<int>, SortedSet<int>>(localSubrs, globalSubrs);
        }

        /// <summary>
        /// Rebuilds the CharStrings INDEX with every source glyph slot, so CFF glyph ids stay the
        /// source ids. Glyphs outside glyphIds get a single byte 14, the endchar operator, which
        /// makes them empty outlines.
        /// </summary>
        private byte[] BuildCharStringsIndex(CffReader reader)
        {
            CffIndex charStrings = reader.GetCharStringsIndex(0);
            List<byte[]> entries = new List<byte[]>();
            int dataSize = 0;
            for (int i = 0; i < charStrings.Count; i++)
            {
                if (glyphIds.Contains((uint) i))
                {
                    byte[] entry = charStrings.GetBytes(i);
                    entries.Add(entry);
                    dataSize += entry.Length;
                }
                else
                {
                    entries.Add(new byte[]{14});
                    dataSize++;
                }
            }
            int endOffset = dataSize + 1;
            byte offSize = GetOffSize(endOffset);
            using (MemoryStream stream = new MemoryStream())
            using (FontWriter writer = new FontWriter(stream))
            {
                writer.WriteUInt16((ushort) entries.Count);
                writer.WriteByte(offSize);
                int offset = 1;
                WriteOffset(writer, offset, offSize);
                foreach (byte[] entry in entries)
                {
                    offset += entry.Length;
                    WriteOffset(writer, offset, offSize);
                }
                foreach (byte[] entry in entries)
                {
                    writer.WriteBytes(entry);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes an INDEX offset in offSize bytes. Width 3 is written by hand, high byte first;
        /// any width other than 1, 2 or 3 is written as 4 bytes.
        /// </summary>
        private static void WriteOffset(FontWriter writer, int offset, int offSize)
        {
            if (offSize == 1)
            {
                writer.WriteByte((byte) offset);
            }
            else if (offSize == 2)
            {
                writer.WriteUInt16((ushort) offset);
            }
            else if (offSize == 3)
            {
                writer.WriteByte((byte) ((offset >> 16) & 0xff));
                writer.WriteByte((byte) ((offset >> 8) & 0xff));
                writer.WriteByte((byte) (offset & 0xff));
            }
            else
            {
                writer.WriteUInt32((uint) offset);
            }
        }

        /// <summary>
        /// Smallest offset width that can hold the value. For example, 255 needs 1 byte, 300 needs
        /// 2, and 70000 needs 3.
        /// </summary>
        private static byte GetOffSize(int value)
        {
            if (value < 0x100)
            {
                return 1;
            }
            if (value < 0x10000)
            {
                return 2;
            }
            if (value < 0x1000000)
            {
                return 3;
            }
            return 4;
        }

        /// <summary>
        /// Copies maxp from the source and changes only the glyph count. The other maximums are
        /// left as source values, which are upper bounds for any subset.
        /// </summary>
        private MaximumProfileTable CreateMaximumProfile(OpenTypeFont font)
        {
            MaximumProfileTable header = new MaximumProfileTable(font);
            MaximumProfileTable source = sourceFont.MaximumProfile;
            header.version = source.version;
            header.numGlyphs = (ushort) (glyphIds.Count + 1);
            header.maxPoints = source.maxPoints;
            header.maxContours = source.maxContours;
            header.maxCompositePoints = source.maxCompositePoints;
            header.maxCompositeContours = source.maxCompositeContours;
            header.maxZones = source.maxZones;
            header.maxTwilightPoints = source.maxTwilightPoints;
            header.maxStorage = source.maxStorage;
            header.maxFunctionDefs = source.maxFunctionDefs;
            header.maxInstructionDefs = source.maxInstructionDefs;
            header.maxStackElements = source.maxStackElements;
            header.maxSizeOfInstructions = source.maxSizeOfInstructions;
            header.maxComponentElements = source.maxComponentElements;
            header.maxComponentDepth = source.maxComponentDepth;
            return header;
        }

        /// <summary>
        /// Copies hhea from the source and sets numberOfHMetrics to the number of entries in the
        /// new metric table.
        /// </summary>
        private HorizontalHeaderTable CreateHorizontalHeader(OpenTypeFont font, int metricCount)
        {
            HorizontalHeaderTable header = new HorizontalHeaderTable(font);
            HorizontalHeaderTable source = sourceFont.HorizontalHeader;
            header.version = source.version;
            header.ascender = source.ascender;
            header.descender = source.descender;
            header.lineGap = source.lineGap;
            header.advanceWidthMax = source.advanceWidthMax;
            header.minLeftSideBearing = source.minLeftSideBearing;
            header.minRightSideBearing = source.minRightSideBearing;
            header.xMaxExtent = source.xMaxExtent;
            header.caretSlopeRise = source.caretSlopeRise;
            header.caretSlopeRun = source.caretSlopeRun;
            header.caretOffset = source.caretOffset;
            header.metricDataFormat = source.metricDataFormat;
            header.numberOfHMetrics = (ushort) metricCount;
            return header;
        }

        /// <summary>
        /// Copies head from the source, replacing only indexToLocFormat with the format chosen for
        /// the new loca table.
        /// </summary>
        private FontHeaderTable CreateFontHeader(OpenTypeFont font, short locFormat)
        {
            FontHeaderTable header = new FontHeaderTable(font);
            FontHeaderTable source = sourceFont.Head;
            header.version = source.version;
            header.fontRevision = source.fontRevision;
            header.checkSumAdjustment = source.checkSumAdjustment;
            header.magicNumber = source.magicNumber;
            header.flags = source.flags;
            header.unitsPerEm = source.unitsPerEm;
            header.created = source.created;
            header.modified = source.modified;
            header.xMin = source.xMin;
            header.yMin = source.yMin;
            header.xMax = source.xMax;
            header.yMax = source.yMax;
            header.macStyle = source.macStyle;
            header.lowestRecPpem = source.lowestRecPpem;
            header.fontDirectionHint = source.fontDirectionHint;
            header.indexToLocFormat = locFormat;
            header.glyphDataFormat = source.glyphDataFormat;
            return header;
        }

        /// <summary>
        /// The cvt, fpgm and prep tables are copied whole, whatever the glyph set, each into a
        /// fresh array.
        /// </summary>
        private ControlValueTable CopyControlValueTable(OpenTypeFont font)
        {
            ControlValueTable table = new ControlValueTable(font);
            table.Payload(new byte[sourceFont.ControlValues.Payload().Length]);
            sourceFont.ControlValues.Payload().CopyTo(table.Payload(), 0);
            return table;
        }

        private FontTables.Fpgm.FontProgramTable CopyFontProgramTable(OpenTypeFont font)
        {
            FontTables.Fpgm.FontProgramTable table = new FontTables.Fpgm.FontProgramTable(font);
            table.SetData(new byte[sourceFont.FontProgram.GetData().Length]);
            sourceFont.FontProgram.GetData().CopyTo(table.GetData(), 0);
            return table;
        }

        private FontTables.Prep.ControlValueProgramTable CopyControlValueProgramTable(OpenTypeFont font)
        {
            FontTables.Prep.ControlValueProgramTable table = new FontTables.Prep.ControlValueProgramTable(font);
            table.Data(new byte[sourceFont.ControlValueProgram.Data().Length]);
            sourceFont.ControlValueProgram.Data().CopyTo(table.Data(), 0);
            return table;
        }

        /// <summary>
        /// Builds loca from the new glyph collection: one start offset per slot plus a final end
        /// offset, so kept glyphs plus 1 slot give kept glyphs plus 2 entries. Each glyph length is
        /// padded to a multiple of 4. For example, 37 bytes advance the offset by 40. A null glyph
        /// takes 0 bytes, which gives two equal offsets.
        /// </summary>
        private LocaTable CreateLocaTable(OpenTypeFont font, GlyphCollection glyphs)
        {
            LocaTable loca = new LocaTable(font);
            int index = 0;
            long offset = 0L;
            loca.AddOffset((uint) offset);
            GlyphDescription notdef = glyphs.GetGlyph(0);
            if (notdef != null)
            {
                uint length = notdef.Length;
                if (length % 4 != 0)
                {
                    length += 4 - length % 4;
                }
                offset += length;
            }
            foreach (uint glyphId in glyphIds)
            {
                // Slots 1 onward are read from the new collection in the same order as glyphIds,
                // which matches the new ids from glyphMap.
                GlyphDescription glyph = glyphs.GetGlyph(++index);
                loca.AddOffset((uint) offset);
                if (glyph != null)
                {
                    uint length = glyph.Length;
                    if (length % 4 != 0)
                    {
                        length += 4 - length % 4;
                    }
                    offset += length;
                }
            }
            // The final offset marks where the last glyph ends.
            loca.AddOffset((uint) offset);
            return loca;
        }

        /// <summary>
        /// Fills the new glyph table with source glyph 0 followed by each kept glyph in ascending
        /// source-id order. This places every glyph at the slot equal to its new id.
        /// </summary>
        private GlyphCollection CreateGlyphCollection(OpenTypeFont font)
        {
            GlyphCollection source = sourceFont.Glyphs;
            GlyphCollection glyphs = new GlyphCollection(font);
            glyphs.AddGlyph(source.GetGlyph(0));
            foreach (uint glyphId in glyphIds)
            {
                int index = (int) glyphId;
                GlyphDescription glyph = source.GetGlyph(index);
                if (glyph != null && glyph.IsComposite())
                {
                    // Component references are rewritten on a copy read back from the glyph's
                    // bytes, so the source glyph keeps its ids for later subsets.
                    MemoryStream copy = new MemoryStream();
                    glyph.Write(new FontWriter(copy));
                    glyph = GlyphDescription.Read(new FontFile.FontReader(copy.ToArray()));
                    RemapComponents((CompositeGlyph) glyph);
                }
                glyphs.AddGlyph(glyph);
            }
            return glyphs;
        }

        /// <summary>
        /// Points each component reference of a copied composite at the new id of the referenced
        /// glyph. Every referenced glyph is in glyphMap because BuildGlyphMap added all components
        /// first.
        /// </summary>
        private void RemapComponents(CompositeGlyph composite)
        {
            for (int i = 0; i < composite.ComponentCount(); i++)
            {
                ComponentTransform component = composite.GetComponent(i);
                component.parentGlyph = (ushort) GetNewGlyphId(component.parentGlyph);
            }
        }

        /// <summary>
        /// Rebuilds each source cmap subtable for the new ids, keeping their order.
        /// </summary>
        private CharMapContainer.CharMapCollection CreateCharMapCollection(OpenTypeFont font)
        {
            CharMapContainer.CharMapCollection source = sourceFont.CharacterMap;
            CharMapContainer.CharMapCollection charMaps = new CharMapContainer.CharMapCollection(font);
            foreach (CharMapTable.CharMapSubtable subtable in source)
            {
                charMaps.AddSubtable(CreateSubtable(subtable));
            }
            return charMaps;
        }

        private CharMapTable.CharMapSubtable CreateSubtable(CharMapTable.CharMapSubtable subtable)
        {
            ushort format = subtable.GetFormat();
            switch (format)
            {
                case 0:
                    return CreateFormat0((CharacterMapFormat0) subtable);
                case 4:
                    return CreateFormat4((CharacterMapFormat4) subtable);
                case 12:
                    return CreateFormat12((CharacterMapFormat12) subtable);
                // Only formats 0, 4 and 12 are rebuilt. Any other format throws, with its number
                // as the message.
                default:
                    throw new NotImplementedException(format.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Gives every code point of a kept glyph its own one-code group mapped to the glyph's new
        /// id.
        /// </summary>
        private CharMapTable.CharMapSubtable CreateFormat12(CharacterMapFormat12 subtable)
        {
            CharacterMapFormat12 result = new CharacterMapFormat12(subtable.GetPlatformId(), subtable.GetEncodingId());
            foreach (uint glyphId in glyphIds)
            {
                List<uint> codePoints = subtable.GetCodePoints(glyphId);
                foreach (uint codePoint in codePoints)
                {
                    uint newId = (uint) GetNewGlyphId(glyphId);
                    result.AddGroup(codePoint, codePoint, newId);
                }
            }
            return result;
        }

        /// <summary>
        /// Format 0 maps 256 byte codes directly. Each entry is remapped, and codes whose glyph was
        /// not kept fall to 0 through GetNewGlyphId.
        /// </summary>
        private CharMapTable.CharMapSubtable CreateFormat0(CharacterMapFormat0 subtable)
        {
            CharacterMapFormat0 result = new CharacterMapFormat0(subtable.GetPlatformId(), subtable.GetEncodingId());
            result.SetLanguage(subtable.GetLanguage());
            for (int i = 0; i < subtable.GetGlyphIdArray().Length; i++)
            {
                result.GetGlyphIdArray()[i] = (byte) GetNewGlyphId(subtable.GetGlyphIdArray()[i]);
            }
            return result;
        }

        /// <summary>
        /// Looks up a source id in glyphMap. A missing id yields 0, the slot-0 glyph.
        /// </summary>
        private int GetNewGlyphId(uint glyphId)
        {
            uint newId;
            if (glyphMap.TryGetValue(glyphId, out newId))
            {
                return (int) newId;
            }
            return 0;
        }

        /// <summary>
        /// Gives each code point of a kept glyph its own one-code segment. Most use an idDelta,
        /// which is added to the code to get the glyph id.
        /// </summary>
        private CharMapTable.CharMapSubtable CreateFormat4(CharacterMapFormat4 subtable)
        {
            CharacterMapFormat4 result = new CharacterMapFormat4(subtable.GetPlatformId(), subtable.GetEncodingId());
            foreach (uint glyphId in glyphIds)
            {
                List<uint> codePoints = subtable.GetCodePoints(glyphId);
                foreach (uint codePoint in codePoints)
                {
                    int newId = GetNewGlyphId(glyphId);
                    // int minus uint is computed as long in C#, so the difference can be negative.
                    // For example, code 0x4E00 (19968) with new id 5 gives -19963.
                    long delta = newId - codePoint;
                    // A delta below the short range cannot be stored, so the glyph id goes in a
                    // glyph array instead. For example, code 0xF000 (61440) with new id 3 gives
                    // -61437.
                    if (delta < -32768)
                    {
                        result.AddGlyphArraySegment((ushort) codePoint, (ushort) codePoint, new[]{(ushort) newId});
                    }
                    else
                    {
                        short idDelta = (short) delta;
                        result.AddDeltaSegment((ushort) codePoint, (ushort) codePoint, idDelta);
                    }
                }
            }
            // Format 4 requires a closing segment for code 0xFFFF. A delta of 1 maps it to glyph
            // 0.
            result.AddDeltaSegment(65535, 65535, 1);
            return result;
        }

        /// <summary>
        /// Builds hmtx entries in slot order: source entry 0, then each kept glyph ascending. Entry
        /// n then belongs to new glyph n.
        /// </summary>
        private HorizontalMetricsTable CreateHorizontalMetrics(OpenTypeFont font)
        {
            HorizontalMetricsTable source = sourceFont.HorizontalMetrics;
            HorizontalMetricsTable metrics = new HorizontalMetricsTable(font);
            metrics.Add(source.GetEntry(0));
            foreach (uint glyphId in glyphIds)
            {
                metrics.Add(source.GetEntry((int) glyphId));
            }
            return metrics;
        }

        /// <summary>
        /// Adds every glyph reachable through a composite's components, however deep. CFF fonts
        /// have no composite glyphs, so they add nothing.
        /// </summary>
        private void CollectComponents(uint glyphId, SortedSet<uint> components)
        {
            if (sourceFont.IsCffFont())
            {
                return;
            }
            GlyphDescription glyph = sourceFont.Glyphs.GetGlyph((int) glyphId);
            if (glyph != null && glyph.IsComposite())
            {
                CollectCompositeComponents((CompositeGlyph) glyph, components);
            }
        }

        private void CollectCompositeComponents(CompositeGlyph composite, SortedSet<uint> components)
        {
            for (int i = 0; i < composite.ComponentCount(); i++)
            {
                ComponentTransform component = composite.GetComponent(i);
                // SortedSet.Add returns false for an id already seen. Recursion then stops there,
                // so each component is walked once, even if references form a loop.
                if (components.Add(component.parentGlyph))
                {
                    CollectComponents(component.parentGlyph, components);
                }
            }
        }
    }
}
