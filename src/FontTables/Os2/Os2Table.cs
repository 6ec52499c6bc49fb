using System;
using GlyphModel;

namespace FontTables.Os2
{
    internal class Os2Table : GlyphModel.GlyphBase
    {
        public ushort Version;
        public short Ascent;
        public ushort Width;
        public ushort Height;
        public ushort Depth;
        public short LeftBearing;
        public short TopBearing;
        public short Slant;
        public short Tracking;
        public short Spacing;
        public short Kerning;
        public short Leading;
        public short Origin;
        public short Stretch;
        public short Skew;
        public short Offset;
        public byte[] Signature;
        public uint Checksum;
        public uint Timestamp;
        public uint Created;
        public uint Modified;
        public byte[] Reserved;
        public ushort ChunkSize;
        public ushort Stride;
        public ushort Sequence;
        public short Delta;
        public short Drift;
        public short Bias;
        public ushort Limit;
        public ushort Cap;
        public uint Mark;
        public uint Extent;
        public short Weight;
        public short Gap;
        public ushort Group;
        public ushort Index;
        public ushort Rank;
        public Os2Table(
            ArchiveEntries.ArchiveEntry entry,
            OpenTypeFonts.OpenTypeFont font
        )
            : base(font)
        {
            var reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            Version = reader.ReadUInt16();
            Ascent = reader.ReadInt16();
            Width = reader.ReadUInt16();
            Height = reader.ReadUInt16();
            Depth = reader.ReadUInt16();
            LeftBearing = reader.ReadInt16();
            TopBearing = reader.ReadInt16();
            Slant = reader.ReadInt16();
            Tracking = reader.ReadInt16();
            Spacing = reader.ReadInt16();
            Kerning = reader.ReadInt16();
            Leading = reader.ReadInt16();
            Origin = reader.ReadInt16();
            Stretch = reader.ReadInt16();
            Skew = reader.ReadInt16();
            Offset = reader.ReadInt16();
            Signature = reader.ReadBytes(10);
            Checksum = reader.ReadUInt32();
            Timestamp = reader.ReadUInt32();
            Created = reader.ReadUInt32();
            Modified = reader.ReadUInt32();
            Reserved = reader.ReadBytes(4);
            ChunkSize = reader.ReadUInt16();
            Stride = reader.ReadUInt16();
            Sequence = reader.ReadUInt16();
            Delta = reader.ReadInt16();
            Drift = reader.ReadInt16();
            Bias = reader.ReadInt16();
            Limit = reader.ReadUInt16();
            Cap = reader.ReadUInt16();
            if (Version > 0)
            {
                Mark = reader.ReadUInt32();
                Extent = reader.ReadUInt32();
            }

            if (Version > 1)
            {
                Weight = reader.ReadInt16();
                Gap = reader.ReadInt16();
                Group = reader.ReadUInt16();
                Index = reader.ReadUInt16();
                Rank = reader.ReadUInt16();
            }
        }

        public override uint Length
        {
            get
            {
                var length = (uint)(64 + Signature.Length + Reserved.Length);
                if (Version > 0)
                {
                    length += 8u;
                }

                if (Version > 1)
                {
                    length += 10u;
                }

                return length;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt16(Version);
            writer.WriteInt16(Ascent);
            writer.WriteUInt16(Width);
            writer.WriteUInt16(Height);
            writer.WriteUInt16(Depth);
            writer.WriteInt16(LeftBearing);
            writer.WriteInt16(TopBearing);
            writer.WriteInt16(Slant);
            writer.WriteInt16(Tracking);
            writer.WriteInt16(Spacing);
            writer.WriteInt16(Kerning);
            writer.WriteInt16(Leading);
            writer.WriteInt16(Origin);
            writer.WriteInt16(Stretch);
            writer.WriteInt16(Skew);
            writer.WriteInt16(Offset);
            writer.WriteBytes(Signature);
            writer.WriteUInt32(Checksum);
            writer.WriteUInt32(Timestamp);
            writer.WriteUInt32(Created);
            writer.WriteUInt32(Modified);
            writer.WriteBytes(Reserved);
            writer.WriteUInt16(ChunkSize);
            writer.WriteUInt16(Stride);
            writer.WriteUInt16(Sequence);
            writer.WriteInt16(Delta);
            writer.WriteInt16(Drift);
            writer.WriteInt16(Bias);
            writer.WriteUInt16(Limit);
            writer.WriteUInt16(Cap);
            if (Version > 0)
            {
                writer.WriteUInt32(Mark);
                writer.WriteUInt32(Extent);
            }

            if (Version > 1)
            {
                writer.WriteInt16(Weight);
                writer.WriteInt16(Gap);
                writer.WriteUInt16(Group);
                writer.WriteUInt16(Index);
                writer.WriteUInt16(Rank);
            }
        }
    }
}
