/*
 * Reads the table directories of one font or a font collection from a reader, and writes them back
 * out with fresh offsets and checksums. The constructors parse the header at once. Input whose
 * first 32-bit value is the collection value has each listed font's directory read in turn, and
 * any other input is read as one font at offset 0. Each font's entries live in an EntryGroup at
 * that font's index in the list. Save writes the headers with zeroed directory records first, then
 * the table data, then seeks back to fill in the records, because offsets and checksums are only
 * known after the data is written.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Buckets;
using Descriptors;
using ArchiveExceptions;
using ArchiveEntries;

namespace Archive
{
    /// 
    /// Font file<br/>
    /// Holds the table directories of a font or a font collection and writes them back.
    /// 
    internal class ArchiveFile : IDisposable
    {
        /// <summary>
        /// Source of every read. It is null for an instance built with the parameterless
        /// constructor, which is why Dispose uses a null-conditional call.
        /// </summary>
        private readonly FontFile.FontReader _ttfFontStream;
        /// <summary>
        /// True only when the first constructor created the reader, so Dispose closes only readers
        /// made here and a reader passed in stays open for its caller.
        /// </summary>
        private readonly bool _ownsStream;
        /// <summary>
        /// One EntryGroup per font, in the order the fonts were read; the int index taken by
        /// GetEntry, SetEntry and ContainsEntry selects an element here.
        /// </summary>
        private readonly List<EntryGroup> _tables;

        /// 
        /// Constructor<br/>
        /// New instance using this stream.
        /// 
        /// Font file stream.
        public ArchiveFile(Stream stream)
        {
            _tables = new List<EntryGroup>();
            _ttfFontStream = new FontFile.FontReader(stream);
            _ownsStream = true;
            // Reading starts at offset 0 whatever the stream's current position, because
            // ReadFontHeader seeks there first.
            ReadFontHeader();
        }

        /// 
        /// Constructor<br/>
        /// New instance using this font reader.
        /// 
        /// The font reader.
        public ArchiveFile(FontFile.FontReader ttfFontStream)
        {
            _tables = new List<EntryGroup>();
            _ttfFontStream = ttfFontStream;
            _ownsStream = false;
            ReadFontHeader();
        }

        /// 
        /// Constructor<br/>
        /// New empty instance.
        /// 
        public ArchiveFile()
        {
            _tables = new List<EntryGroup>();
            // Starts with one empty group so that SetEntry(entry, 0) works without reading
            // anything; GroupCount stays at 0 and there is no reader.
            _tables.Add(new EntryGroup());
        }

        private int _groupCount;

        /// 
        /// Number of fonts.
        /// 
        public int GroupCount
        {
            get => _groupCount;
            private set => _groupCount = value;
        }

        /// 
        /// Table by tag.
        /// 
        /// The tag.
        /// The font index.
        /// Table.
        public ArchiveEntry GetEntry(uint tag, int version)
        {
            // Only an index past the end gives null; a negative index reaches the list indexer,
            // which throws.
            if (version > _tables.Count - 1)
            {
                return null;
            }

            return _tables[version].Find(tag);
        }

        /// 
        /// Set table.
        /// 
        /// The table.
        /// The font index.
        public void SetEntry(ArchiveEntry tableRecord, int version)
        {
            // An entry whose tag is already in the group replaces the old one. There is no range
            // check, so the group at this index must already exist.
            _tables[version].Add(tableRecord);
        }

        /// 
        /// Read font header.
        /// 
        private void ReadFontHeader()
        {
            // The first 32-bit value decides the layout; ReadFontCollection seeks back to 0 and
            // reads it again itself.
            _ttfFontStream.Seek(0);
            uint version = _ttfFontStream.ReadUnsignedInt32();
            if (version == 0x74746366)
            {
                ReadFontCollection();
                return;
            }

            // Any other first value is taken as a single font whose directory starts at offset 0.
            EmbedFont(0);
            GroupCount = 1;
        }

        /// 
        /// Available table?
        /// 
        /// The font index.
        /// The tag.
        public bool ContainsEntry(int offset, uint tag)
        {
            // No range check: an index outside the list throws from the list indexer instead of
            // returning false.
            return _tables[offset].ContainsTag(tag);
        }

        /// 
        /// Read font collection.
        /// 
        private void ReadFontCollection()
        {
            _ttfFontStream.Seek(0);
            uint tag = _ttfFontStream.ReadUnsignedInt32();
            // Repeats the check from ReadFontHeader, so this method refuses input that does not
            // start with the collection value.
            if (tag != 0x74746366)
            {
                throw new ArchiveException(ResourceKeyProvider.StringLookup.GetMessage(93340));
            }

            // Version
            _ttfFontStream.ReadUnsignedInt32();
            // The 12-byte header holds the marker, the version and this count, and one 32-bit font
            // offset per font follows it.
            uint numFonts = _ttfFontStream.ReadUnsignedInt32();
            GroupCount = (int)numFonts;
            for (int i = 0; i < (long)numFonts; i++)
            {
                uint offsetFontTable = _ttfFontStream.ReadUnsignedInt32();
                // Saving the position after each offset lets EmbedFont seek to that font's
                // directory, and PopPosition then returns to the next offset in the list.
                _ttfFontStream.PushPosition();
                EmbedFont(offsetFontTable);
                _ttfFontStream.PopPosition();
            }
        }

        /// 
        /// Read the table directory of one font.
        /// 
        /// The offset.
        private void EmbedFont(uint offset)
        {
            _ttfFontStream.Seek(offset);
            EntryGroup table = new EntryGroup();
            FontFile.FontReader localTtfFontStream = _ttfFontStream;
            // The directory header is 12 bytes: 4 bytes skipped here, the 16-bit table count, then
            // 6 more skipped bytes that match the three 16-bit values WriteOffsetTables writes
            // after the count.
            localTtfFontStream.Seek(localTtfFontStream.Position + 4L);
            ushort tableCount = _ttfFontStream.ReadUnsignedInt16();
            FontFile.FontReader localTtfFontStream2 = _ttfFontStream;
            localTtfFontStream2.Seek(localTtfFontStream2.Position + 6L);
            for (int i = 0; i < tableCount; i++)
            {
                // Each 16-byte record is read by ReadTable, and the entry also receives the
                // reader. A record with a repeated tag replaces the earlier one, so the group can
                // hold fewer entries than tableCount.
                table.Add(new ArchiveEntry(_ttfFontStream, ReadTable()));
            }

            _tables.Add(table);
        }

        /// 
        /// Read table.
        /// 
        /// Table record.
        private EntryDescriptor ReadTable()
        {
            uint tag = _ttfFontStream.ReadUnsignedInt32(); // Tag
            uint checkSum = _ttfFontStream.ReadUnsignedInt32(); // Check sum
            uint offset = _ttfFontStream.ReadUnsignedInt32(); // Offset
            uint length = _ttfFontStream.ReadUnsignedInt32(); // Length
            return new EntryDescriptor(tag, checkSum, offset, length);
        }

        /// 
        /// Write.
        /// 
        /// Stream.
        /// Tags.
        public void Save(Writing.FontWriter stream, uint[] tags)
        {
            // The collection header is written only when there is more than one group, so a
            // collection holding one font is saved as a plain font.
            if (_tables.Count > 1)
            {
                WriteTableDirectories(stream);
            }

            // Writing starts at the writer's current position, while WriteEntryData later seeks to
            // the absolute offset 0 or 12 + 4 × count, so the writer is expected to start at 0.
            WriteOffsetTables(stream);
            WriteTables(stream, tags);
            // Must run last, because the StoredInfo values it writes are set by WriteTable.
            WriteEntryData(stream);
        }

        /// 
        /// Write entry data.
        /// 
        /// Stream.
        private void WriteEntryData(Writing.FontWriter stream)
        {
            if (_tables.Count > 1)
            {
                // Skips the collection header, which is 12 bytes plus one 4-byte offset per group:
                // 20 bytes for two groups.
                stream.Seek(12 + _tables.Count * 4);
            }
            else
            {
                stream.Seek(0);
            }

            foreach (EntryGroup table in _tables)
            {
                // Skips each group's 12-byte header. The records then overwrite the zeroed
                // placeholders in the same ascending tag order, which holds because the groups do
                // not change between the two passes.
                stream.Seek(stream.Position() + 12);
                foreach (ArchiveEntry rec in table)
                {
                    stream.WriteUInt32(rec.StoredInfo.Tag);
                    stream.WriteUInt32(rec.StoredInfo.Checksum);
                    stream.WriteUInt32(rec.StoredInfo.Offset);
                    stream.WriteUInt32(rec.StoredInfo.Size);
                }
            }
        }

        /// 
        /// Write tables.
        /// 
        /// Stream.
        /// Tags.
        private void WriteTables(Writing.FontWriter stream, uint[] tags)
        {
            // The requested tags come first, then every other entry, group by group. An entry the
            // set already holds is written only once, and every entry is written, so every record
            // gets a StoredInfo.
            List<ArchiveEntry> allTables = FindTables(tags);
            foreach (ArchiveEntry tb in allTables)
            {
                WriteTable(stream, tb);
            }
        }

        /// 
        /// Write table.
        /// 
        /// Stream.
        /// Table.
        private static void WriteTable(Writing.FontWriter stream, ArchiveEntry table)
        {
            long offset = stream.Position();
            table.WriteTo(stream);
            // The length is measured from the writer's position, so it counts exactly what WriteTo
            // emitted.
            long length = stream.Position() - offset;
            int pad = 0;
            // Pads to a 4-byte boundary with zero bytes: a 13-byte table gives 13 % 4 = 1, so 3
            // bytes are added to reach 16.
            if (length % 4L != 0L)
            {
                pad = (int)(4L - length % 4L);
                WritePadding(stream, pad);
            }

            // The checksum is read back from the written bytes over the padded length, while
            // StoredInfo keeps the unpadded length and the start offset cast to uint.
            uint sum = CalcTableSum(stream.InputAsTtfFontStream(), offset, length + pad);
            table.StoredInfo = new EntryDescriptor(table.Tag, sum, (uint)offset, (uint)length);
        }

        /// 
        /// Calc table sum.
        /// 
        /// Stream.
        /// Offset.
        /// Padded length.
        /// Table sum.
        private static uint CalcTableSum(Stream stream, long offset, long length)
        {
            // WriteTable always passes a padded length, so this check does not trigger on that
            // path.
            if (length % 4L != 0L)
            {
                throw new ArgumentException(@"Table length should be a 4-byte boundry.");
            }

            FontFile.FontReader ttf = new FontFile.FontReader(stream);
            try
            {
                // The reader's position is saved and later restored around the summing.
                ttf.PushPosition();
                ttf.Seek(offset);
                uint sum = 0;
                for (int i = 0; i < length / 4L; i++)
                {
                    // In C#'s default unchecked context the unsigned additions wrap modulo 2^32
                    // instead of throwing.
                    sum += ttf.ReadUnsignedInt32();
                }

                ttf.PopPosition();
                return sum;
            }
            finally
            {
                ttf?.Dispose();
            }
        }

        /// 
        /// Write padding.
        /// 
        /// Stream.
        /// Pad length.
        private static void WritePadding(Writing.FontWriter stream, int padLength)
        {
            for (int i = 0; i < padLength; i++)
            {
                stream.WriteByte(0);
            }
        }

        /// 
        /// Find tables.
        /// 
        /// Tags.
        /// Tables.
        private List<ArchiveEntry> FindTables(uint[] tags)
        {
            HashSet<ArchiveEntry> tableSet = new HashSet<ArchiveEntry>();
            List<ArchiveEntry> tableRecords = new List<ArchiveEntry>();
            // For each requested tag every group is searched, and a table found in several groups
            // is added once.
            AddTags(tags, tableSet, tableRecords);
            AddOtherTables(tableSet, tableRecords);

            return tableRecords;
        }

        /// 
        /// Add other tables.
        /// 
        /// Table set.
        /// Table records.
        private void AddOtherTables(HashSet<ArchiveEntry> tableSet, List<ArchiveEntry> tableRecords)
        {
            // The remaining entries follow in group order and, within a group, in ascending tag
            // order, skipping those already picked.
            foreach (EntryGroup table in _tables)
            {
                foreach (ArchiveEntry rec in table)
                {
                    if (!tableSet.Contains(rec))
                    {
                        tableRecords.Add(rec);
                        tableSet.Add(rec);
                    }
                }
            }
        }

        /// 
        /// Add tags.
        /// 
        /// The tags.
        /// Table set.
        /// Table records.
        private void AddTags(uint[] tags, HashSet<ArchiveEntry> tableSet, List<ArchiveEntry> tableRecords)
        {
            // A null tags array adds nothing, so the order then comes from AddOtherTables alone.
            if (tags != null)
            {
                foreach (uint t in tags)
                {
                    foreach (EntryGroup tb in _tables)
                    {
                        ArchiveEntry tableRecord = tb.Find(t);
                        if (tableRecord != null && !tableSet.Contains(tableRecord))
                        {
                            tableRecords.Add(tableRecord);
                            tableSet.Add(tableRecord);
                        }
                    }
                }
            }
        }

        /// 
        /// Write offset tables with empty directory entries.
        /// 
        /// Stream.
        private void WriteOffsetTables(Writing.FontWriter stream)
        {
            foreach (EntryGroup table in _tables)
            {
                // Each group gets a 12-byte header: a fixed 32-bit version value, the entry count
                // and the three search values. One 16-byte zero record per entry follows, and
                // WriteEntryData fills these in later.
                stream.WriteUInt32(0x00010000);
                stream.WriteUInt16((ushort)table.Count);
                stream.WriteUInt16(SearchRange(table));
                stream.WriteUInt16(EntrySelector(table));
                stream.WriteUInt16(RangeShift(table));
                WritePlaceholderEntries(stream, table);
            }
        }

        /// 
        /// Write empty directory entries.
        /// 
        /// Stream.
        /// Table.
        private static void WritePlaceholderEntries(Writing.FontWriter stream, EntryGroup table)
        {
            for (int i = 0; i < table.Count; i++)
            {
                stream.WriteUInt32(0);
                stream.WriteUInt32(0);
                stream.WriteUInt32(0);
                stream.WriteUInt32(0);
            }
        }

        /// 
        /// Write table directories.
        /// 
        /// Stream.
        private void WriteTableDirectories(Writing.FontWriter stream)
        {
            stream.WriteUInt32(0x74746366);
            stream.WriteUInt32(0x00010000);
            stream.WriteUInt32((uint)_tables.Count);
            // The first group header starts right after this header, and each group takes 12 + 16
            // × count bytes. With groups of 3 and 5 entries, the offsets written are 20 and 20 +
            // 60 = 80.
            uint offset = (uint)(12 + _tables.Count * 4);
            foreach (EntryGroup table in _tables)
            {
                stream.WriteUInt32(offset);
                offset += (uint)(12 + table.Count * 16);
            }
        }

        #region Table directory.

        /// 
        /// Search range.
        /// 
        /// Table.
        /// Search range.
        private static ushort SearchRange(EntryGroup table)
        {
            int i = Log2(table.Count);
            // The largest power of two not above the entry count, times 16 bytes per record: 5
            // entries give 4 × 16 = 64.
            int result = (int)Math.Pow(2, i) * 16;
            return (ushort)result;
        }

        /// 
        /// Entry selector.
        /// 
        /// Table.
        /// EntrySelector
        private static ushort EntrySelector(EntryGroup table)
        {
            // The exponent itself: 5 entries give 2.
            int i = Log2(table.Count);
            return (ushort)i;
        }

        /// 
        /// Range shift.
        /// 
        /// Table.
        /// Range shift.
        private static ushort RangeShift(EntryGroup table)
        {
            // The record bytes beyond the search range: 5 entries give 80 − 64 = 16.
            return (ushort)(table.Count * 16 - SearchRange(table));
        }

        /// 
        /// Logarithm, base 2.
        /// 
        /// Number to calc log for.
        /// Log result.
        private static int Log2(int k)
        {
            int i = 0;
            // Counts up until 2^i exceeds k, then steps back one, giving the floor of log2. For k
            // = 5 the loop stops at i = 3 and returns 2; k = 0 and k = 1 both return 0.
            for (; Math.Pow(2, i) <= k; i++)
            {
            }

            if (i != 0)
            {
                return i - 1;
            }

            return 0;
        }
        #endregion

        /// 
        /// Disposes instance.<br/>
        /// Disposes the reader only when it was created here.
        /// 
        public void Dispose()
        {
            if (_ownsStream)
            {
                _ttfFontStream?.Dispose();
            }

            GC.SuppressFinalize(this);
        }
    }
}
