/*
 * Reads a font naming table from an archive entry into a list of name records and a list of
 * language-tag records, lets callers add and query records, and writes the table back out. The
 * constructor walks the record headers in order. For each one it jumps into the string storage
 * area to read the bytes, then returns to the headers. Format 1 adds a block of language-tag
 * records after the name records. Length and Write both rebuild the layout from the current lists:
 * a 6-byte header, 12-byte name records, an optional tag block, then every string back to back in
 * record order. Name records are re-sorted after loading and after each AddEntry, so Write emits
 * them ordered by platform, encoding, language and name ID.
 */
using System;
using System.Collections.Generic;

namespace FontTables.Name
{
    /// <summary>
    /// Font naming table
    /// </summary>
    internal class NameTable : GlyphModel.GlyphBase
    {
        /// <summary>
        /// Records sort by platform, encoding, language and name ID, in that priority, which gives
        /// the order Write emits them in.
        /// </summary>
        internal class NameRecord : IComparable<NameRecord>
        {
            public ushort platformID;
            public ushort encodingID;
            public ushort languageID;
            public ushort nameID;

            /// <summary>
            /// Raw string bytes exactly as stored in the table; their length becomes the record's
            /// length field and adds to Length.
            /// </summary>
            public byte[] Data;

            public NameRecord(ushort platformID, ushort encodingID, ushort languageID, ushort nameID, byte[] data)
            {
                this.platformID = platformID;
                this.encodingID = encodingID;
                this.languageID = languageID;
                this.nameID = nameID;
                this.Data = data;
            }

            /// <summary>
            /// Compares the four IDs lexicographically, moving to the next ID only on a tie; for
            /// example (3,1,0x409,1) sorts before (3,1,0x409,2), and 0 means all four IDs match.
            /// </summary>
            public int CompareTo(NameRecord other)
            {
                if (this.platformID < other.platformID)
                    return -1;
                else if (this.platformID > other.platformID)
                    return 1;
                if (this.encodingID < other.encodingID)
                    return -1;
                else if (this.encodingID > other.encodingID)
                    return 1;
                if (this.languageID < other.languageID)
                    return -1;
                else if (this.languageID > other.languageID)
                    return 1;
                if (this.nameID < other.nameID)
                    return -1;
                else if (this.nameID > other.nameID)
                    return 1;

                return 0;
            }

            /// <summary>
            /// Decodes Data again on every access; the result is not cached.
            /// </summary>
            public string Name => GraphHolder.Decode2(GlyphHolder.Resolve(GlyphHolder.Slot3), Data, GraphHolder.Secondary);
        };

        /// <summary>
        /// Holds a language tag string; length and langTagOffset keep the values read from the
        /// file, but Write recomputes both from the encoded tag.
        /// </summary>
        internal class LangTagRecord
        {
            public ushort length;
            public ushort langTagOffset;
            public string langTag;

            public LangTagRecord(ushort length, ushort langTagOffset, string langTag)
            {
                this.length = length;
                this.langTagOffset = langTagOffset;
                this.langTag = langTag;
            }
        };

        /// <summary>
        /// Kept sorted by NameRecord.CompareTo once the constructor finishes and after every
        /// AddEntry.
        /// </summary>
        readonly List<NameRecord> nameRecords;
        readonly List<LangTagRecord> langTagRecords;

        public NameTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            nameRecords = new List<NameRecord>();
            langTagRecords = new List<LangTagRecord>();

            FontFile.FontReader reader = entry.Reader;

            reader.Seek(entry.Info.Offset);

            // Table start position; string offsets are relative to start plus storageOffset.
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
                // Remembers where the next record header begins so the string read can jump away
                // and return.
                long position = reader.GetPosition();

                // load name table string
                reader.Seek(start + storageOffset + offset);
                byte[] data = reader.ReadBytes(length);
                // Returning here is required; otherwise the next header would be read from inside
                // the string storage.
                reader.Seek(position);

                nameRecords.Add(new NameRecord(platformId, encodingId, languageId, nameId, data));
            }

            // Only format 1 has a tag count and tag records, and they directly follow the last
            // name record.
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

                    // The tag's length and offset are kept in length and langTagOffset as they were read.
                    langTagRecords.Add(new LangTagRecord(length, offset, GraphHolder.Decode2(GlyphHolder.Resolve(GlyphHolder.Slot3), data, GraphHolder.Secondary)));
                }
            }

            // Sorting after reading means the file's record order does not matter to later lookups
            // or to Write.
            nameRecords.Sort();
        }

        /// <summary>
        /// Re-sorts the whole list on each add to keep the ordering; AddLangTagRecord does not
        /// sort, so tags stay in insertion order and keep their indexes.
        /// </summary>
        public void AddEntry(NameRecord entry)
        {
            nameRecords.Add(entry);
            nameRecords.Sort();
        }

        public void AddLangTagRecord(LangTagRecord entry)
        {
            langTagRecords.Add(entry);
        }

        /// <summary>
        /// A null argument acts as a wildcard because it is replaced by the entry's own value,
        /// which always compares equal; FindEntries(3, null, null, 1) returns every platform-3
        /// record with name ID 1, in sorted order.
        /// </summary>
        public NameRecord[] FindEntries(ushort? platformID, ushort? encodingID, ushort? languageID, ushort? nameID)
        {
            List<NameRecord> result = new List<NameRecord>();

            foreach (NameRecord entry in nameRecords)
            {
                var wantedPlatformID = platformID ?? entry.platformID;
                var wantedEncodingID = encodingID ?? entry.encodingID;
                var wantedLanguageID = languageID ?? entry.languageID;
                var wantedNameID = nameID ?? entry.nameID;

                if (wantedPlatformID == entry.platformID && wantedEncodingID == entry.encodingID && wantedLanguageID == entry.languageID && wantedNameID == entry.nameID)
                    result.Add(entry);
            }

            return result.ToArray();
        }

        public LangTagRecord GetLangTagRecord(ushort index)
        {
            // Clears the top bit so a language ID such as 0x8001 selects tag index 1; an index
            // past the list throws.
            return langTagRecords[index & 0x7FFF];
        }

        /// <summary>
        /// Returns 1 or 0, matching the format number Write emits.
        /// </summary>
        public ushort HasLangTagRecords()
        {
            return (ushort)(langTagRecords.Count > 0 ? 1 : 0);
        }

        public ushort EntryCount()
        {
            return (ushort)nameRecords.Count;
        }

        public ushort LangTagRecordCount()
        {
            return (ushort)langTagRecords.Count;
        }

        public override uint Length
        {
            get
            {
                // Example: two records with 10- and 20-byte strings and no tags give 6 + 24 + 30 =
                // 60 bytes.
                uint size = (uint)(
                    // header
                    6
                    // name records
                    + (12 * nameRecords.Count)
                    );

                foreach (NameRecord entry in nameRecords)
                    size += (uint)entry.Data.Length;

                // The tag block adds its 2-byte count, 4 bytes for each tag record and the encoded tag strings.
                if (langTagRecords.Count > 0)
                    size += 2 + (uint)langTagRecords.Count * 4;
                foreach (LangTagRecord langTagRecord in langTagRecords)
                    size += (uint)ByteEncoding.Encode(GlyphHolder.Resolve(GlyphHolder.Slot3), langTagRecord.langTag, ByteEncoding.Handler).Length;

                return size;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            // Running offset into the string storage; each string starts where the previous one
            // ended.
            int stringOffset = 0;
            List<byte[]> strings = new List<byte[]>();

            // Format is 1 only when tag records exist, so a table read as format 1 whose tags were
            // all absent is written as format 0.
            writer.WriteUInt16((ushort)(langTagRecords.Count > 0 ? 1 : 0));

            // number of name table entries
            writer.WriteUInt16((ushort)nameRecords.Count);

            // offset of start of string storage
            writer.WriteUInt16((ushort)(6 + nameRecords.Count * 12 + (langTagRecords.Count > 0 ? 2 + langTagRecords.Count * 4 : 0)));

            // table
            foreach (NameRecord entry in nameRecords)
            {
                writer.WriteUInt16(entry.platformID);
                writer.WriteUInt16(entry.encodingID);
                writer.WriteUInt16(entry.languageID);
                writer.WriteUInt16(entry.nameID);
                writer.WriteUInt16((ushort)entry.Data.Length);
                writer.WriteUInt16((ushort)stringOffset);

                strings.Add(entry.Data);
                stringOffset += entry.Data.Length;
                // The check runs after the record's offset is written, so every written offset
                // fits in 16 bits; only the storage end passing 65535 throws.
                if (stringOffset > 65535)
                    throw new Exception("Name table size overflow");
            }

            // variant name table
            if (langTagRecords.Count > 0)
            {
                // The storage offset written in the header already includes this block: 2 bytes
                // plus 4 per tag, for example 6 + 2×12 + 2 + 4 = 36 with two records and one tag.
                writer.WriteUInt16((ushort)langTagRecords.Count);
                foreach (LangTagRecord langTagRecord in langTagRecords)
                {
                    byte[] bytes = ByteEncoding.Encode(GlyphHolder.Resolve(GlyphHolder.Slot3), langTagRecord.langTag, ByteEncoding.Handler);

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
