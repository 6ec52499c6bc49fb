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
        private readonly FileStream fileStream;
        private readonly FontFile.FontReader fontReader;
        private byte headerSize;
        private CffIndex nameIndex;
        private CffIndex topDictIndex;
        private StringResolver stringTable;
        private CffIndex globalSubrsIndex;
        private FontMetrics.TopDict[] topDicts;
        private PrivateDicts.PrivateDict[] privateDicts;
        private CffIndex[] charStringsIndexes;
        private CffIndex[] localSubrsIndexes;
        private Fonts.Cff.Charset[] charsets;
        private ValueDecoder decoder;
        private byte majorVersion;
        private byte minorVersion;
        private byte absoluteOffSize;

        public CffReader(string a)
        {
            fileStream = new FileStream(a, FileMode.Open, FileAccess.Read);
            fontReader = new FontFile.FontReader(fileStream);
            SetDecoder(new ValueDecoder(fontReader));
            Load();
        }

        public CffReader(FontFile.FontReader a)
        {
            SetDecoder(new ValueDecoder(a));
            Load();
        }

        internal ValueDecoder GetDecoder()
        {
            return decoder;
        }

        private void SetDecoder(ValueDecoder a)
        {
            decoder = a;
        }

        public FontMetrics.TopDict GetTopDict(int a)
        {
            if (topDicts[a] == null)
            {
                GetDecoder().SetPosition(topDictIndex.GetOffset(a));
                long b = topDictIndex.GetLength(a);
                topDicts[a] = new FontMetrics.TopDict(this, b);
            }
            return topDicts[a];
        }

        public CffIndex GetCharStringsIndex(int a)
        {
            if (charStringsIndexes[a] == null)
            {
                FontMetrics.TopDict b = GetTopDict(a);
                GetDecoder().SetPosition(b.CharStringsOffset());
                charStringsIndexes[a] = new CffIndex(GetDecoder());
            }
            return charStringsIndexes[a];
        }

        public CffIndex GetTopDictIndex()
        {
            return topDictIndex;
        }

        public PrivateDicts.PrivateDict GetPrivateDict(int a)
        {
            if (privateDicts[a] == null)
            {
                FontMetrics.TopDict b = GetTopDict(a);
                GetDecoder().SetPosition(b.PrivateOffset());
                privateDicts[a] = new PrivateDicts.PrivateDict(this, b.PrivateSize());
            }
            return privateDicts[a];
        }

        public Fonts.Cff.Charset GetCharset(int a)
        {
            GetTopDict(a);
            if (charsets[a] == null)
            {
                charsets[a] = new Fonts.Cff.Charset(this, a);
            }
            return charsets[a];
        }

        public CffIndex GetGlobalSubrsIndex()
        {
            return globalSubrsIndex;
        }

        public StringResolver GetStringTable()
        {
            return stringTable;
        }

        public CffIndex GetLocalSubrsIndex(int a)
        {
            if (localSubrsIndexes[a] == null)
            {
                PrivateDicts.PrivateDict b = GetPrivateDict(a);
                if (b.SubrsOffset().HasValue == false)
                {
                    localSubrsIndexes[a] = null;
                }
                else
                {

                    long c = b.GetOffset() + b.SubrsOffset().Value;
                    GetDecoder().SetPosition(c);
                    localSubrsIndexes[a] = new CffIndex(GetDecoder());
                }
            }
            return localSubrsIndexes[a];
        }

        private void Load()
        {
            ReadHeader();
            ReadNameIndex();
            ReadTopDictIndex();
            ReadStringTable();
            ReadGlobalSubrsIndex();
            topDicts = new FontMetrics.TopDict[GetFontCount()];
            charStringsIndexes = new CffIndex[GetFontCount()];
            privateDicts = new PrivateDicts.PrivateDict[GetFontCount()];
            localSubrsIndexes = new CffIndex[GetFontCount()];
            charsets = new Fonts.Cff.Charset[GetFontCount()];
        }

        private void ReadGlobalSubrsIndex()
        {
            GetDecoder().SetPosition(stringTable.GetBaseOffset() + stringTable.Size);
            globalSubrsIndex = new CffIndex(GetDecoder());
        }

        public CffIndex GetNameIndex()
        {
            return nameIndex;
        }

        private void ReadStringTable()
        {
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
            SetMajorVersion(GetDecoder().ReadByte());
            SetMinorVersion(GetDecoder().ReadByte());
            headerSize = GetDecoder().ReadByte();
            SetAbsoluteOffSize(GetDecoder().ReadByte());
        }

        public string GetString(int a)
        {
            return stringTable.GetString(a);
        }

        public int GetFontCount()
        {
            return nameIndex.Count;
        }

        public byte GetMajorVersion()
        {
            return majorVersion;
        }

        private void SetMajorVersion(byte a)
        {
            majorVersion = a;
        }

        public byte GetMinorVersion()
        {
            return minorVersion;
        }

        private void SetMinorVersion(byte a)
        {
            minorVersion = a;
        }

        public byte GetAbsoluteOffSize()
        {
            return absoluteOffSize;
        }

        private void SetAbsoluteOffSize(byte a)
        {
            absoluteOffSize = a;
        }

        public void Dispose()
        {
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
        protected ValueDecoder source;
        protected readonly long[] offsets;
        private long baseOffset;
        private byte offSize;
        private long size;
        private int count;

        public CffIndex(ValueDecoder a)
        {
            source = a;
            SetBaseOffset(a.GetPosition());
            Count = a.ReadUInt16();
            if (Count > 0)
            {
                SetOffSize(a.ReadByte());
                offsets = new long[Count + 1];
                long b = source.GetPosition();
                uint e = 1;
                for (int c = 0; c < Count + 1; c++)
                {
                    uint d = source.ReadOffset(GetOffSize());
                    if (d < e)
                    {
                        throw new ReaderErrors.ReaderException();
                    }
                    e = d;
                    offsets[c] = b + (Count + 1) * GetOffSize() + d - 1;
                }
                Size = offsets[Count] - GetBaseOffset();
            }
            else
            {
                Size = 2;
            }
        }

        public long GetBaseOffset()
        {
            return baseOffset;
        }

        private void SetBaseOffset(long a)
        {
            baseOffset = a;
        }

        public byte GetOffSize()
        {
            return offSize;
        }

        private void SetOffSize(byte a)
        {
            offSize = a;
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

        public long GetOffset(int a)
        {
            if (a < 0)
            {
                throw new ArgumentException();
            }
            if (a > Count - 1)
            {
                throw new ArgumentException();
            }
            return offsets[a];
        }

        public long GetLength(int a)
        {
            if (a < 0)
            {
                throw new ArgumentException();
            }
            if (a > Count - 1)
            {
                throw new ArgumentException();
            }
            return offsets[a + 1] - offsets[a];
        }

        public byte[] GetBytes(int a)
        {
            if (a < 0)
            {
                throw new ArgumentException();
            }
            if (a > Count - 1)
            {
                throw new ArgumentException();
            }
            long b = GetLength(a);
            if (b > int.MaxValue)
            {
                throw new ReaderErrors.ReaderException();
            }
            source.SetPosition(GetOffset(a));
            return source.ReadBytes((int)b);
        }
    }
}

namespace PrivateDicts
{
    partial class PrivateDict : DictReader
    {
        public int[] BlueValues()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.BlueValues, out a))
            {
                int[] b = new int[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;
            }
            return null;
        }

        public int[] OtherBlues()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.OtherBlues, out a))
            {
                int[] b = new int[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;

            }
            return null;
        }

        public int[] FamilyBlues()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.FamilyBlues, out a))
            {
                int[] b = new int[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;

            }
            return null;
        }

        public int[] FamilyOtherBlues()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.FamilyOtherBlues, out a))
            {
                int[] b = new int[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;

            }
            return null;
        }

        public double BlueScale()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.BlueScale, out a))
            {
                return (double)a[0];
            }
            return 0.039625;
        }

        public int BlueShift()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.BlueShift, out a))
            {
                return (int)a[0];

            }
            return 7;
        }

        public int BlueFuzz()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.BlueFuzz, out a))
            {
                return (int)a[0];
            }
            return 1;
        }
        public double? StdHW()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.StdHW, out a))
            {
                return (double)a[0];
            }
            return null;
        }
        public double? StdVW()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.StdVW, out a))
            {
                return (double)a[0];
            }
            return null;
        }
        public double[] StemSnapH()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.StemSnapH, out a))
            {
                double[] b = new double[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;

            }
            return null;
        }

        public double[] StemSnapV()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.StemSnapV, out a))
            {
                double[] b = new double[a.Length];
                b[0] = (int)a[0];
                for (int c = 1; c < a.Length; c++)
                {
                    b[c] = (int)a[c] + b[c - 1];
                }
                return b;

            }
            return null;
        }

        public bool ForceBold()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.ForceBold, out a))
            {
                return (int)a[0] != 0;
            }
            return false;
        }

        public int LanguageGroup()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.LanguageGroup, out a))
            {
                return (int)a[0];
            }
            return 0;
        }
        public double ExpansionFactor()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.ExpansionFactor, out a))
            {
                return (double)a[0];
            }
            return 0.06;
        }

        public int InitialRandomSeed()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.InitialRandomSeed, out a))
            {
                return (int)a[0];
            }
            return 0;
        }

        public int? SubrsOffset()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.Subrs, out a))
            {
                return (int)a[0];
            }
            return null;
        }
        public double DefaultWidthX()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.DefaultWidthX, out a))
            {
                return (double)a[0];
            }
            return 0;
        }

        public double NominalWidthX()
        {
            object[] a;
            if (operandsByOperator.TryGetValue(DictOperator.NominalWidthX, out a))
            {
                return (double)a[0];
            }
            return 0;
        }
    }
}

namespace ValueDecoding
{
    class ValueDecoder
    {
        private readonly FontFile.FontReader reader;

        public ValueDecoder(FontFile.FontReader a)
        {
            reader = a;
        }

        public byte ReadByte()
        {
            return reader.ReadByte();
        }

        public byte[] ReadBytes(int a)
        {
            return reader.ReadBytes(a);
        }

        public ushort ReadUInt16()
        {
            return reader.ReadUInt16();
        }

        public long GetPosition()
        {
            return reader.GetPosition();
        }

        public void SetPosition(long a)
        {
            reader.Seek(a);
        }

        public uint ReadOffset(byte a)
        {
            switch (a)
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
            byte a = ReadByte();
            byte b = ReadByte();
            byte c = ReadByte();
            return c + ((uint)b << 8) + ((uint)a << 16);
        }

        public uint[] ReadOffsetArray()
        {
            ushort a = ReadUInt16();
            byte b = ReadByte();
            uint[] c = new uint[a + 1];
            for (int d = 0; d < a + 1; d++)
            {
                c[d] = ReadOffset(b);
            }
            return c;
        }
    }
}
