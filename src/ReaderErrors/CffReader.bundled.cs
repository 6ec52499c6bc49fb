/*
 * Parses a compact font set from a file path or from a FontReader the caller supplies. Load reads
 * the header and then the name, top dict, string and global subroutine indexes back to back, and
 * each one is sought at the absolute end of the one before it. Per-font top dicts, private dicts,
 * charstring and local subroutine indexes and charsets are built only when first requested and are
 * cached in arrays sized by the font count. All of these readers share one ValueDecoder, so every
 * getter seeks before it builds anything and leaves the stream position wherever the last read
 * stopped. CffIndex turns stored offsets into absolute positions, and PrivateDict returns
 * operands, with fixed defaults or null when an operator is absent.
 */
using System;
using System.IO;
using FontMetrics;
using IndexTables;
using PrivateDicts;
using ValueDecoding;
using Fonts.Cff;
using Fonts.Dict;
using Metadata;


namespace ReaderErrors
{
    /// <summary>
    /// Thrown by CffIndex when its offsets decrease or when one entry is too long to read into a
    /// single byte array.
    /// </summary>
    class ReaderException : Exceptions.ExtractionException
    {
        public ReaderException() { }
        public ReaderException(string message) : base(message) { }
        public ReaderException(string message, Exception inner) : base(message, inner) { }
    }
}
namespace CffFormat
{
    class CffReader : IDisposable
    {
        /// <summary>
        /// Set only by the path constructor. With the FontReader constructor this field and
        /// fontReader stay null, so Dispose leaves the supplied reader open.
        /// </summary>
        private readonly FileStream fileStream;
        private readonly FontFile.FontReader fontReader;
        /// <summary>
        /// Absolute position where the name index starts. ReadNameIndex seeks straight to it, so a
        /// header of 4 bytes puts the name index at offset 4.
        /// </summary>
        private byte headerSize;
        private CffIndex nameIndex;
        private CffIndex topDictIndex;
        private StringResolver stringTable;
        private CffIndex globalSubrsIndex;
        /// <summary>
        /// Each per-font array has one slot for each name-index entry. A null slot means the entry
        /// has not been read yet.
        /// </summary>
        private FontMetrics.TopDict[] topDicts;
        private PrivateDicts.PrivateDict[] privateDicts;
        private CffIndex[] charStringsIndexes;
        private CffIndex[] localSubrsIndexes;
        private Fonts.Cff.Charset[] charsets;
        private ValueDecoder decoder;
        private byte majorVersion;
        private byte minorVersion;
        private byte absoluteOffSize;

        public CffReader(string path)
        {
            fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            fontReader = new FontFile.FontReader(fileStream);
            // The decoder has to exist before Load, because every header and index read goes
            // through it.
            SetDecoder(new ValueDecoder(fontReader));
            Load();
        }

        /// <summary>
        /// ReadHeader reads from whatever position this reader is at, but ReadNameIndex then seeks
        /// to the absolute headerSize.
        /// </summary>
        public CffReader(FontFile.FontReader reader)
        {
            SetDecoder(new ValueDecoder(reader));
            Load();
        }

        internal ValueDecoder GetDecoder()
        {
            return decoder;
        }

        private void SetDecoder(ValueDecoder value)
        {
            decoder = value;
        }

        public FontMetrics.TopDict GetTopDict(int fontIndex)
        {
            // The first call for a font seeks to its top-dict entry and builds the dict from this
            // reader. Later calls return the cached object without moving the stream.
            if (topDicts[fontIndex] == null)
            {
                // Seeking has to come before construction because TopDict reads from the shared
                // decoder's current position. GetOffset throws ArgumentException when fontIndex is
                // outside 0..count-1.
                GetDecoder().SetPosition(topDictIndex.GetOffset(fontIndex));
                long length = topDictIndex.GetLength(fontIndex);
                topDicts[fontIndex] = new FontMetrics.TopDict(this, length);
            }
            return topDicts[fontIndex];
        }

        public CffIndex GetCharStringsIndex(int fontIndex)
        {
            if (charStringsIndexes[fontIndex] == null)
            {
                // GetTopDict may seek and read on a first call, so the seek to the charstrings
                // offset comes after it. In the other order the index would be parsed from the
                // wrong place.
                FontMetrics.TopDict topDict = GetTopDict(fontIndex);
                GetDecoder().SetPosition(topDict.CharStringsOffset());
                charStringsIndexes[fontIndex] = new CffIndex(GetDecoder());
            }
            return charStringsIndexes[fontIndex];
        }

        public CffIndex GetTopDictIndex()
        {
            return topDictIndex;
        }

        public PrivateDicts.PrivateDict GetPrivateDict(int fontIndex)
        {
            if (privateDicts[fontIndex] == null)
            {
                // The top dict is fetched first for the same reason as in GetCharStringsIndex:
                // building it moves the shared position.
                FontMetrics.TopDict topDict = GetTopDict(fontIndex);
                GetDecoder().SetPosition(topDict.PrivateOffset());
                privateDicts[fontIndex] = new PrivateDicts.PrivateDict(this, topDict.PrivateSize());
            }
            return privateDicts[fontIndex];
        }

        public Fonts.Cff.Charset GetCharset(int fontIndex)
        {
            // Makes sure the top dict is cached before the Charset constructor is handed this
            // reader and the font index.
            GetTopDict(fontIndex);
            if (charsets[fontIndex] == null)
            {
                charsets[fontIndex] = new Fonts.Cff.Charset(this, fontIndex);
            }
            return charsets[fontIndex];
        }

        public CffIndex GetGlobalSubrsIndex()
        {
            return globalSubrsIndex;
        }

        public StringResolver GetStringTable()
        {
            return stringTable;
        }

        public CffIndex GetLocalSubrsIndex(int fontIndex)
        {
            if (localSubrsIndexes[fontIndex] == null)
            {
                PrivateDicts.PrivateDict privateDict = GetPrivateDict(fontIndex);
                // A font without a Subrs operator stores null. Because null also means not cached,
                // every call for that font repeats this check and returns null.
                if (privateDict.SubrsOffset().HasValue == false)
                {
                    localSubrsIndexes[fontIndex] = null;
                }
                else
                {

                    // The Subrs value is relative to the private dict's start. A private dict at
                    // 1000 with Subrs 200 puts the local index at 1200.
                    long subrsPosition = privateDict.GetOffset() + privateDict.SubrsOffset().Value;
                    GetDecoder().SetPosition(subrsPosition);
                    localSubrsIndexes[fontIndex] = new CffIndex(GetDecoder());
                }
            }
            return localSubrsIndexes[fontIndex];
        }

        private void Load()
        {
            // The order is fixed. Each read seeks to the previous table's base offset plus its
            // size, and the header has to be read before headerSize is known.
            ReadHeader();
            ReadNameIndex();
            ReadTopDictIndex();
            ReadStringTable();
            ReadGlobalSubrsIndex();
            // The per-font arrays can only be sized after the name index gives the count.
            topDicts = new FontMetrics.TopDict[GetFontCount()];
            charStringsIndexes = new CffIndex[GetFontCount()];
            privateDicts = new PrivateDicts.PrivateDict[GetFontCount()];
            localSubrsIndexes = new CffIndex[GetFontCount()];
            charsets = new Fonts.Cff.Charset[GetFontCount()];
        }

        private void ReadGlobalSubrsIndex()
        {
            // The global subroutine index sits directly after the string table, at its base offset
            // plus its size.
            GetDecoder().SetPosition(stringTable.GetBaseOffset() + stringTable.Size);
            globalSubrsIndex = new CffIndex(GetDecoder());
        }

        public CffIndex GetNameIndex()
        {
            return nameIndex;
        }

        private void ReadStringTable()
        {
            // The string table starts where the top dict index ends.
            GetDecoder().SetPosition(topDictIndex.GetBaseOffset() + topDictIndex.Size);
            stringTable = new StringResolver(GetDecoder());
        }

        private void ReadTopDictIndex()
        {
            GetDecoder().SetPosition(nameIndex.GetBaseOffset() + nameIndex.Size);
            topDictIndex = new CffIndex(GetDecoder());
        }

        private void ReadNameIndex()
        {
            GetDecoder().SetPosition(headerSize);
            nameIndex = new CffIndex(GetDecoder());
        }

        private void ReadHeader()
        {
            // The four header bytes are read in order: major version, minor version, header size
            // and absolute offset size.
            SetMajorVersion(GetDecoder().ReadByte());
            SetMinorVersion(GetDecoder().ReadByte());
            headerSize = GetDecoder().ReadByte();
            SetAbsoluteOffSize(GetDecoder().ReadByte());
        }

        public string GetString(int stringId)
        {
            return stringTable.GetString(stringId);
        }

        /// <summary>
        /// The name index has one entry for each font, so its count sizes every per-font cache.
        /// </summary>
        public int GetFontCount()
        {
            return nameIndex.Count;
        }

        public byte GetMajorVersion()
        {
            return majorVersion;
        }

        private void SetMajorVersion(byte value)
        {
            majorVersion = value;
        }

        public byte GetMinorVersion()
        {
            return minorVersion;
        }

        private void SetMinorVersion(byte value)
        {
            minorVersion = value;
        }

        public byte GetAbsoluteOffSize()
        {
            return absoluteOffSize;
        }

        private void SetAbsoluteOffSize(byte value)
        {
            absoluteOffSize = value;
        }

        public void Dispose()
        {
            // Both calls are null-conditional, so a reader built from a FontReader disposes
            // nothing here.
            fileStream?.Dispose();
            fontReader?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}

namespace IndexTables
{
    /// <summary>
    /// An INDEX of a compact font: a count, the offset size, count + 1 offsets and the data they
    /// delimit.
    /// </summary>
    class CffIndex
    {
        /// <summary>
        /// Shared with the owning reader. GetBytes seeks this decoder, which moves the position for
        /// every other user of it.
        /// </summary>
        protected ValueDecoder source;
        /// <summary>
        /// Holds Count + 1 absolute stream positions. Entry i spans offsets[i] to offsets[i + 1].
        /// The array stays null when Count is 0.
        /// </summary>
        protected readonly long[] offsets;
        private long baseOffset;
        private byte offSize;
        private long size;
        private int count;

        public CffIndex(ValueDecoder decoder)
        {
            source = decoder;
            // The base offset is the position of the count field, so Size is measured from there.
            SetBaseOffset(decoder.GetPosition());
            Count = decoder.ReadUInt16();
            if (Count > 0)
            {
                SetOffSize(decoder.ReadByte());
                offsets = new long[Count + 1];
                long offsetArrayStart = source.GetPosition();
                // Starting at 1 makes a first stored offset of 0 throw. Equal neighbours are
                // allowed and give an empty entry.
                uint previousOffset = 1;
                for (int i = 0; i < Count + 1; i++)
                {
                    uint offset = source.ReadOffset(GetOffSize());
                    if (offset < previousOffset)
                    {
                        throw new ReaderErrors.ReaderException();
                    }
                    previousOffset = offset;
                    // Stored offsets are 1-based from the byte just before the data. Example: base
                    // 100, count 2, offSize 1 puts the offset array at 103 and the data at 106, so
                    // a stored offset of 1 becomes 103 + 3 + 1 - 1 = 106.
                    offsets[i] = offsetArrayStart + (Count + 1) * GetOffSize() + offset - 1;
                }
                // Continuing the example, stored offsets 1, 3, 6 end the data at 111, so Size is
                // 11: 2 count bytes, 1 offSize byte, 3 offset bytes and 5 data bytes.
                Size = offsets[Count] - GetBaseOffset();
            }
            else
            {
                // An empty index is only its two-byte count. No offSize byte or offset array
                // follows, and every later lookup throws ArgumentException.
                Size = 2;
            }
        }

        public long GetBaseOffset()
        {
            return baseOffset;
        }

        private void SetBaseOffset(long value)
        {
            baseOffset = value;
        }

        public byte GetOffSize()
        {
            return offSize;
        }

        private void SetOffSize(byte value)
        {
            offSize = value;
        }

        public long Size
        {
            get { return size; }
            private set { size = value; }
        }

        public int Count
        {
            get { return count; }
            private set { count = value; }
        }

        public long GetOffset(int index)
        {
            if (index < 0)
            {
                throw new ArgumentException();
            }
            if (index > Count - 1)
            {
                throw new ArgumentException();
            }
            return offsets[index];
        }

        public long GetLength(int index)
        {
            if (index < 0)
            {
                throw new ArgumentException();
            }
            if (index > Count - 1)
            {
                throw new ArgumentException();
            }
            // With absolute offsets the length is the gap to the next one. Offsets 106 and 108
            // give a length of 2.
            return offsets[index + 1] - offsets[index];
        }

        public byte[] GetBytes(int index)
        {
            if (index < 0)
            {
                throw new ArgumentException();
            }
            if (index > Count - 1)
            {
                throw new ArgumentException();
            }
            long length = GetLength(index);
            // ReadBytes takes an int, so longer entries are rejected before the cast.
            if (length > int.MaxValue)
            {
                throw new ReaderErrors.ReaderException();
            }
            // The seek happens after both checks, so an invalid index leaves the shared position
            // unchanged.
            source.SetPosition(GetOffset(index));
            return source.ReadBytes((int)length);
        }
    }
}

namespace PrivateDicts
{
    partial class PrivateDict : DictReader
    {
        public int[] BlueValues()
        {
            object[] operands;
            // BlueValues and the other blue arrays are stored as deltas. Each value adds its
            // operand to the previous sum, so -15, 15, 500, 12 become -15, 0, 500, 512. An
            // operator with no operands throws at values[0].
            if (operandsByOperator.TryGetValue(DictOperator.BlueValues, out operands))
            {
                int[] values = new int[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    // Each sum uses values[i - 1], the running total, not the raw previous
                    // operand.
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;
            }
            return null;
        }

        public int[] OtherBlues()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.OtherBlues, out operands))
            {
                int[] values = new int[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;

            }
            return null;
        }

        public int[] FamilyBlues()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.FamilyBlues, out operands))
            {
                int[] values = new int[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;

            }
            return null;
        }

        public int[] FamilyOtherBlues()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.FamilyOtherBlues, out operands))
            {
                int[] values = new int[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;

            }
            return null;
        }

        public double BlueScale()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.BlueScale, out operands))
            {
                return (double)operands[0];
            }
            // With no BlueScale operator the fixed default 0.039625 is returned, not null.
            return 0.039625;
        }

        public int BlueShift()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.BlueShift, out operands))
            {
                return (int)operands[0];

            }
            // BlueShift defaults to 7 and BlueFuzz to 1 when the operator is absent.
            return 7;
        }

        public int BlueFuzz()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.BlueFuzz, out operands))
            {
                return (int)operands[0];
            }
            return 1;
        }
        /// <summary>
        /// Unlike the scalar accessors above, StdHW and StdVW return null when absent rather than a
        /// default.
        /// </summary>
        public double? StdHW()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.StdHW, out operands))
            {
                return (double)operands[0];
            }
            return null;
        }
        public double? StdVW()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.StdVW, out operands))
            {
                return (double)operands[0];
            }
            return null;
        }
        public double[] StemSnapH()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.StemSnapH, out operands))
            {
                // The stem snap arrays are delta-encoded like the blue arrays, but they are summed
                // into doubles.
                double[] values = new double[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;

            }
            return null;
        }

        public double[] StemSnapV()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.StemSnapV, out operands))
            {
                double[] values = new double[operands.Length];
                values[0] = (int)operands[0];
                for (int i = 1; i < operands.Length; i++)
                {
                    values[i] = (int)operands[i] + values[i - 1];
                }
                return values;

            }
            return null;
        }

        public bool ForceBold()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.ForceBold, out operands))
            {
                // Any nonzero operand counts as true. An absent operator gives false.
                return (int)operands[0] != 0;
            }
            return false;
        }

        public int LanguageGroup()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.LanguageGroup, out operands))
            {
                return (int)operands[0];
            }
            return 0;
        }
        public double ExpansionFactor()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.ExpansionFactor, out operands))
            {
                return (double)operands[0];
            }
            // ExpansionFactor defaults to 0.06 when the operator is absent.
            return 0.06;
        }

        public int InitialRandomSeed()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.InitialRandomSeed, out operands))
            {
                return (int)operands[0];
            }
            return 0;
        }

        /// <summary>
        /// Returns null instead of a default so GetLocalSubrsIndex can tell that a font has no
        /// local subroutines. The value is relative to the private dict's offset.
        /// </summary>
        public int? SubrsOffset()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.Subrs, out operands))
            {
                return (int)operands[0];
            }
            return null;
        }
        public double DefaultWidthX()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.DefaultWidthX, out operands))
            {
                return (double)operands[0];
            }
            return 0;
        }

        public double NominalWidthX()
        {
            object[] operands;
            if (operandsByOperator.TryGetValue(DictOperator.NominalWidthX, out operands))
            {
                return (double)operands[0];
            }
            return 0;
        }
    }
}

namespace ValueDecoding
{
    /// <summary>
    /// A thin layer over FontReader that adds seeking by absolute position and variable-width
    /// offset reads.
    /// </summary>
    class ValueDecoder
    {
        private readonly FontFile.FontReader reader;

        public ValueDecoder(FontFile.FontReader fontReader)
        {
            reader = fontReader;
        }

        public byte ReadByte()
        {
            return reader.ReadByte();
        }

        public byte[] ReadBytes(int count)
        {
            return reader.ReadBytes(count);
        }

        public ushort ReadUInt16()
        {
            return reader.ReadUInt16();
        }

        public long GetPosition()
        {
            return reader.GetPosition();
        }

        public void SetPosition(long position)
        {
            reader.Seek(position);
        }

        /// <summary>
        /// The width can be 1 to 4 bytes, following an index's offSize. Any other width throws
        /// ArgumentException.
        /// </summary>
        public uint ReadOffset(byte offSize)
        {
            switch (offSize)
            {
                case 1:
                    {
                        return ReadByte();
                    }
                case 2:
                    {
                        return ReadUInt16();
                    }
                case 3:
                    {
                        return ReadUInt24();
                    }
                case 4:
                    {
                        return reader.ReadUInt32();
                    }
            }
            throw new ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -633996615));
        }

        private uint ReadUInt24()
        {
            byte high = ReadByte();
            byte middle = ReadByte();
            byte low = ReadByte();
            // The three bytes are combined high byte first. 0x01, 0x02, 0x03 give 0x010203, which
            // is 66051.
            return low + ((uint)middle << 8) + ((uint)high << 16);
        }

        /// <summary>
        /// Returns the raw offsets as stored, without CffIndex's absolute conversion or order
        /// check. Unlike CffIndex, it reads an offSize byte and one offset even when the count is
        /// 0.
        /// </summary>
        public uint[] ReadOffsetArray()
        {
            ushort count = ReadUInt16();
            byte offSize = ReadByte();
            uint[] offsets = new uint[count + 1];
            for (int i = 0; i < count + 1; i++)
            {
                offsets[i] = ReadOffset(offSize);
            }
            return offsets;
        }
    }
}
