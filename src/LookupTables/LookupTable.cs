/*
 * Reads a lookup: its type, flags, subtable offsets and optional mark filtering set. Each subtable
 * is built at startPosition plus its offset. Extension lookups are unwrapped first to an inner
 * type and a 32-bit offset. Push and pop around each seek keep the reader on the offset list, so
 * reading continues after the last offset when the loop ends.
 */
namespace LookupTables
{
    internal class LookupTable
    {
        public FontTables.Base.TableBase[] subtables;
        public LookupTable(FontFile.FontReader reader)
        {
            long startPosition = reader.Position;
            var lookupType = (Lookups.LookupKind)reader.ReadUInt16();
            LookupType = lookupType;
            var currentLookupType = lookupType;

            var lookupFlags = reader.ReadUInt16();
            var subTableCount = reader.ReadUInt16();
            subtables = new FontTables.Base.TableBase[subTableCount];
            // With zero subtables the loop is skipped, so an extension lookup keeps Extension as
            // its LookupType.
            for (int i = 0; i < subTableCount; i++) 
            {
                var offset = reader.ReadUInt16();
                reader.PushSeekPosition();
                reader.Seek(startPosition + offset);
                // Reset each pass so every subtable starts from the lookup's own type; only
                // extension records replace it.
                currentLookupType = lookupType;

                if (lookupType == Lookups.LookupKind.Extension) 
                {
                    var pos = reader.Position;
                    var format = reader.ReadUInt16();
                    currentLookupType = (Lookups.LookupKind)reader.ReadUInt16();
                    var extensionOffset = reader.ReadUInt32();
                    // The 32-bit offset counts from the extension record's own start, not from the
                    // lookup start.
                    reader.Seek(pos + extensionOffset);
                }

                subtables[i] = FontTables.Base.TableBase.CreateTable(reader, currentLookupType);
                // Returns to the offset list so the next offset, or the mark filtering set after
                // the last one, is read next.
                reader.PopSeekPosition();
            }

            // For extension lookups the reported lookup type becomes the inner type of the last
            // subtable read.
            if (lookupType == Lookups.LookupKind.Extension)
                LookupType = currentLookupType;

            // Bit 4 of the flags (useMarkFilteringSet) means a markFilteringSet ushort follows the
            // subtable offsets.
            if (BitOperations.BitHelper.GetBit(lookupFlags, 4))
                MarkFilteringSet = reader.ReadUInt16();
        }

        public Lookups.LookupKind LookupType { get; private set; }

        /// <summary>
        /// Stays 0 when flag bit 4 is clear.
        /// </summary>
        public ushort MarkFilteringSet { get; private set; }
    }

}
