/*
 * Represents one table of a font file as a tag plus a source for its bytes. The source is either a
 * writer that produces the bytes or a reader and descriptor that say how many bytes to copy.
 * WriteTo checks the writer first, then copies Info.Size bytes from the reader in chunks, and
 * throws when it has neither.
 */
using System;
using System.IO;

using Descriptors;

namespace ArchiveEntries
{
    /// 
    /// Table record.
    /// 
    internal class ArchiveEntry
    {
        /// <summary>
        /// Caps each read, so large tables are copied without one buffer the size of the whole
        /// table.
        /// </summary>
        private const int CopyChunkSize = 65536;

        private EntryWriters.EntryWriter _data;
        private uint _tag;
        private FontFile.FontReader _dataOut;
        private EntryDescriptor _dataRecord;
        private EntryDescriptor _tableRecord;

        /// 
        /// Constructor.
        /// 
        /// Data stream.
        /// Data record.	
        public ArchiveEntry(FontFile.FontReader data, EntryDescriptor dataRecord)
        {
            Reader = data;
            Info = dataRecord;
            Tag = Info.Tag;
        }

        /// 
        /// Constructor.
        /// 
        /// Tag.
        /// Data.
        public ArchiveEntry(uint tag, EntryWriters.EntryWriter data)
        {
            Tag = tag;
            _data = data;
        }

        /// 
        /// Tag.
        /// 
        public uint Tag
        {
            get => _tag;
            private set => _tag = value;
        }

        /// 
        /// Data.
        /// 
        public FontFile.FontReader Reader
        {
            get => _dataOut;
            private set => _dataOut = value;
        }

        /// 
        /// Data record.
        /// 
        internal EntryDescriptor Info
        {
            get => _dataRecord;
            private set => _dataRecord = value;
        }

        /// 
        /// Table record as written.
        /// 
        internal EntryDescriptor StoredInfo
        {
            get => _tableRecord;
            set => _tableRecord = value;
        }

        /// 
        /// Set data.
        /// 
        /// Data.
        public void SetWriter(EntryWriters.EntryWriter data)
        {
            // Once a writer is set, WriteTo uses it instead of copying from the reader, even for
            // an entry built from a reader.
            _data = data;
        }

        /// 
        /// Write.
        /// 
        /// Stream.
        public void WriteTo(Writing.FontWriter stream)
        {
            if (_data != null)
            {
                _data.Write(stream);
            }
            else if (Info != null)
            {
                // No seek happens here, so the reader must already be at the table's data. A size
                // of 150000 is read as 65536, 65536 and then 18928 bytes.
                uint remaining = Info.Size;
                while (remaining > 0)
                {
                    int chunk = (int)Math.Min(remaining, (uint)CopyChunkSize);
                    byte[] buffer = Reader.ReadByteArray(chunk);
                    // Chunks copied before the short read stay written to the output stream when
                    // this throws.
                    if (buffer == null || buffer.Length < chunk)
                    {
                        throw new EndOfStreamException(@"Table data ends before its declared length.");
                    }

                    stream.Write(buffer);
                    remaining -= (uint)chunk;
                }
            }
            else
            {
                throw new InvalidOperationException(@"No data to write.");
            }
        }
    }
}
