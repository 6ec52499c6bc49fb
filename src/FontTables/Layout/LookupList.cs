/*
 * Reads a count followed by that many 16-bit offsets and builds one LookupTable per offset, kept
 * in file order for Count and enumeration.
 */
using System.Collections.Generic;

using LookupTables;

namespace FontTables.Layout
{
    internal class LookupList : System.Collections.Generic.IEnumerable<LookupTable>, System.Collections.IEnumerable
    {
        public LookupList(FontFile.FontReader reader)
        {
            // Offsets are relative to the list start: a list at 1000 with offset 20 puts that
            // lookup at 1020.
            long position = reader.GetPosition();
            ushort lookupCount = reader.ReadUInt16();
            lookups = new LookupTable[(int)lookupCount];
            for (int i = 0; i < (int)lookupCount; i++)
            {
                ushort lookupOffset = reader.ReadUInt16();
                // Saving and restoring the position puts the reader back on the next offset record
                // after each lookup is parsed.
                reader.PushPosition();
                reader.Seek(position + lookupOffset);
                LookupTable lookupTable = new LookupTable(reader);
                lookups[i] = lookupTable;
                reader.PopPosition();
            }
        }

        public int Count
        {
            get
            {
                return lookups.Length;
            }
        }

        public System.Collections.Generic.IEnumerator<LookupTable> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<LookupTable>)lookups).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private readonly LookupTable[] lookups;
    }
}
