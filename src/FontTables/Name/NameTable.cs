using System;
using System.Collections.Generic;

namespace FontTables.Name
{
    /// <summary>
    /// Font naming table
    /// </summary>
    internal class NameTable : GlyphModel.GlyphBase
    {
        internal class FileEntry : IComparable<FileEntry>
        {
            public ushort Major;
            public ushort Minor;
            public ushort Build;
            public ushort Revision;

            public byte[] Data;

            public FileEntry(ushort major, ushort minor, ushort build, ushort revision, byte[] data)
            {
                this.Major = major;
                this.Minor = minor;
                this.Build = build;
                this.Revision = revision;
                this.Data = data;
            }

            /// <summary>
            /// This compares the four fields in order (platform, encoding, language, name ID), each
            /// one deciding only when all earlier ones are equal. 0 means all four are equal.
            /// </summary>
            public int CompareTo(FileEntry other)
            {
                if (this.Major < other.Major)
                    return -1;
                else if (this.Major > other.Major)
                    return 1;
                if (this.Minor < other.Minor)
                    return -1;
                else if (this.Minor > other.Minor)
                    return 1;
                if (this.Build < other.Build)
                    return -1;
                else if (this.Build > other.Build)
                    return 1;
                if (this.Revision < other.Revision)
                    return -1;
                else if (this.Revision > other.Revision)
                    return 1;

                return 0;
            }

            public string Name => GraphHolder.Decode2(GlyphHolder.Resolve(GlyphHolder.Slot3), Data, GraphHolder.Secondary);
        };

        internal class NameEntry
        {
            public ushort Index;
            public ushort Offset;
            public string Name2;

            public NameEntry(ushort index, ushort offset, string name)
            {
                this.Index = index;
                this.Offset = offset;
                this.Name2 = name;
            }
        };

        readonly List<FileEntry> entries;
        readonly List<NameEntry> nameEntries;

        public NameTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            entries = new List<FileEntry>();
            nameEntries = new List<NameEntry>();

            FontFile.FontReader reader = entry.Reader;

            // All string offsets are relative to the table start plus storageOffset, so the start
            // position is kept before the header is read.
            reader.Seek(entry.Info.Offset);

            long start = reader.GetPosition();
            ushort format = reader.ReadUInt16();
            ushort count = reader.ReadUInt16();
            ushort storageOffset = reader.ReadUInt16();

            for (int i = 0; i < count; i++)
            {
                ushort platformId = reader.ReadUInt16();    //	platform id
                ushort encodingId = reader.ReadUInt16();    //	encoding id
                ushort languageId = reader.ReadUInt16();    //	language
                ushort nameId = reader.ReadUInt16();    //	name id
                ushort length = reader.ReadUInt16();    //	length
                ushort offset = reader.ReadUInt16();    //	offset
                long position = reader.GetPosition();

                // load name table string
                reader.Seek(start + storageOffset + offset);
                byte[] data = reader.ReadBytes(length);
                reader.Seek(position);

                entries.Add(new FileEntry(platformId, encodingId, languageId, nameId, data));
            }

            // Only format 1 has the language-tag block, and it comes right after the name records.
            if (format == 1)
            {
                //  Read language tag records

                ushort tagCount = reader.ReadUInt16();    //  number of language tags
                for (int i = 0; i < tagCount; i++)
                {
                    ushort length = reader.ReadUInt16();    //	length
                    ushort offset = reader.ReadUInt16();    //	offset
                    long position = reader.GetPosition();

                    // load name table string
                    reader.Seek(start + storageOffset + offset);
                    byte[] data = reader.ReadBytes(length);
                    reader.Seek(position);

                    // The tag's length and offset are kept in Index and Offset as they were read.
                    nameEntries.Add(new NameEntry(length, offset, GraphHolder.Decode2(GlyphHolder.Resolve(GlyphHolder.Slot3), data, GraphHolder.Secondary)));
                }
            }

            // Records are kept in ascending (platform, encoding, language, name ID) order. Write
            // emits them in list order.
            entries.Sort();
        }

        public void AddEntry(FileEntry entry)
        {
            entries.Add(entry);
            // The list is sorted again after every add so that it keeps the same order as the
            // records read from the file.
            entries.Sort();
        }

        public void AddNameEntry(NameEntry entry)
        {
            nameEntries.Add(entry);
        }

        public FileEntry[] FindEntries(ushort? major, ushort? minor, ushort? build, ushort? revision)
        {
            List<FileEntry> result = new List<FileEntry>();

            foreach (FileEntry entry in entries)
            {
                var wantedMajor = major ?? entry.Major;
                var wantedMinor = minor ?? entry.Minor;
                var wantedBuild = build ?? entry.Build;
                var wantedRevision = revision ?? entry.Revision;

                // A null argument matches any value in that field, so FindEntries(3, 1, null,
                // null) returns every record with platform 3 and encoding 1, in sorted order.
                if (wantedMajor == entry.Major && wantedMinor == entry.Minor && wantedBuild == entry.Build && wantedRevision == entry.Revision)
                    result.Add(entry);
            }

            return result.ToArray();
        }

        public NameEntry GetNameEntry(ushort index)
        {
            // Only the low 15 bits select the entry, so 0x8001 and 0x0001 both return the second
            // language tag. An index past the count throws.
            return nameEntries[index & 0x7FFF];
        }

        public ushort HasNameEntries()
        {
            // The return value matches the format number that Write emits: 1 when tags are
            // present, otherwise 0.
            return (ushort)(nameEntries.Count > 0 ? 1 : 0);
        }

        public ushort EntryCount()
        {
            return (ushort)entries.Count;
        }

        public ushort NameEntryCount()
        {
            return (ushort)nameEntries.Count;
        }

        public override uint Length
        {
            get
            {
                // Each name record is six 16-bit fields, which is 12 bytes, after a 6-byte header.
                // For example, 2 records with 10 and 20 string bytes give 6 + 24 + 30 = 60.
                uint size = (uint)(
                    // header
                    6
                    // name records
                    + (12 * entries.Count)
                    );

                foreach (FileEntry entry in entries)
                    size += (uint)entry.Data.Length;

                // The tag block adds its 2-byte count, 4 bytes for each tag record and the encoded tag strings.
                if (nameEntries.Count > 0)
                    size += 2 + (uint)nameEntries.Count * 4;
                foreach (NameEntry nameEntry in nameEntries)
                    size += (uint)ByteEncoding.Encode(GlyphHolder.Resolve(GlyphHolder.Slot3), nameEntry.Name2, ByteEncoding.Handler).Length;

                return size;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            int stringOffset = 0;
            List<byte[]> strings = new List<byte[]>();

            // The format is derived from whether tags exist, not from the format that was read.
            writer.WriteUInt16((ushort)(nameEntries.Count > 0 ? 1 : 0));

            // number of name table entries
            writer.WriteUInt16((ushort)entries.Count);

            // offset of start of string storage
            writer.WriteUInt16((ushort)(6 + entries.Count * 12 + (nameEntries.Count > 0 ? 2 + nameEntries.Count * 4 : 0)));

            // table
            foreach (FileEntry entry in entries)
            {
                writer.WriteUInt16(entry.Major);
                writer.WriteUInt16(entry.Minor);
                writer.WriteUInt16(entry.Build);
                writer.WriteUInt16(entry.Revision);
                writer.WriteUInt16((ushort)entry.Data.Length);
                writer.WriteUInt16((ushort)stringOffset);

                strings.Add(entry.Data);
                stringOffset += entry.Data.Length;
                // Offsets are stored as 16-bit values, so the running total must stay within 65535
                // or the later offsets would wrap.
                if (stringOffset > 65535)
                    throw new Exception("Name table size overflow");
            }

            // variant name table
            if (nameEntries.Count > 0)
            {
                writer.WriteUInt16((ushort)nameEntries.Count);
                foreach (NameEntry nameEntry in nameEntries)
                {
                    // The tag strings are re-encoded at write time, so their stored length can
                    // differ from the length that was read.
                    byte[] bytes = ByteEncoding.Encode(GlyphHolder.Resolve(GlyphHolder.Slot3), nameEntry.Name2, ByteEncoding.Handler);

                    writer.WriteUInt16((ushort)bytes.Length);
                    writer.WriteUInt16((ushort)stringOffset);

                    strings.Add(bytes);
                    stringOffset += bytes.Length;
                    if (stringOffset > 65535)
                        throw new Exception("Name table size overflow");
                }
            }

            // write string table
            foreach (byte[] bytes in strings)
                writer.WriteBytes(bytes);
        }
    }
}
