/*
 * Reads a feature body from the reader's current position and keeps its tag together with the
 * 16-bit lookup indices that follow.
 */
using System.Collections.Generic;

namespace FeatureRecords
{
    internal class FeatureTable
    {
        public uint Tag { get; }

        public List<ushort> LookupIndices { get; }

        public FeatureTable(uint tag, FontFile.FontReader reader)
        {
            Tag = tag;
            // The first 16-bit field is read and discarded, and then the index count is read.
            reader.ReadUInt16();
            ushort count = reader.ReadUInt16();
            List<ushort> list = new List<ushort>();
            for (int i = 0; i < count; i++)
            {
                ushort item = reader.ReadUInt16();
                list.Add(item);
            }
            LookupIndices = list;
        }
    }
}
