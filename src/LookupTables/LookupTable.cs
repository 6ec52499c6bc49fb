namespace LookupTables
{
    /// <summary>
    /// Reads a lookup header and its subtables, following extension records to the real subtable
    /// type.
    /// </summary>
    internal class LookupTable
    {
        public FontTables.Base.TableBase[] subtables;
        public LookupTable(FontFile.FontReader reader)
        {
            long startPosition = reader.Position;
            var contextFormat = (Lookups.LookupKind)reader.ReadUInt16();
            Format = contextFormat;
            var currentSubstFormat = contextFormat;

            var lookupFlags = reader.ReadUInt16();
            var substitutionCount = reader.ReadUInt16();
            subtables = new FontTables.Base.TableBase[substitutionCount];
            for (int i = 0; i < substitutionCount; i++) 
            {
                var offset = reader.ReadUInt16();
                reader.PushSeekPosition();
                reader.Seek(startPosition + offset);
                // Reset per subtable so an extension's inner type does not leak into the next
                // iteration.
                currentSubstFormat = contextFormat;

                if (contextFormat == Lookups.LookupKind.Extension) 
                {
                    var pos = reader.Position;
                    var length = reader.ReadUInt16();
                    currentSubstFormat = (Lookups.LookupKind)reader.ReadUInt16();
                    var extensionOffset = reader.ReadUInt32();
                    // The 32-bit extension offset is relative to the extension record, not the
                    // lookup start.
                    reader.Seek(pos + extensionOffset);
                }

                subtables[i] = FontTables.Base.TableBase.CreateTable(reader, currentSubstFormat);
                reader.PopSeekPosition();
            }

            // For extension lookups the reported format becomes the inner type of the last
            // subtable read.
            if (contextFormat == Lookups.LookupKind.Extension)
                Format = currentSubstFormat;

            // Bit 4 of the flags means an extra ushort follows the subtable offsets.
            if (BitOperations.BitHelper.GetBit(lookupFlags, 4))
                LookupFlag = reader.ReadUInt16();
        }

        public Lookups.LookupKind Format { get; private set; }

        public ushort LookupFlag { get; private set; }
    }

}
