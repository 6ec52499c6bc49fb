/*
 * Reads a table of offsets to length-prefixed ushort sequences, plus a coverage table. Offsets are
 * relative to the format word where the reader starts.
 */
namespace SequenceArrayFormats
{
    internal class SequenceArrayTable : FontTables.Base.TableBase
    {
        private readonly ushort[][] sequences;
        public SequenceArrayTable(FontFile.FontReader reader)
        {
            long startPosition = reader.Position;
            // Skips the format word without checking it.
            reader.ReadUInt16();
            var coverage = reader.ReadUInt16();
            var lookupCount = reader.ReadUInt16();

            sequences = new ushort[lookupCount][];
            for (int i = 0; i < lookupCount; i++) 
            {
                var offset = reader.ReadUInt16();
                // Saves the place in the offset list; popping after each sequence lets the next
                // offset be read in order.
                reader.PushSeekPosition();

                reader.Seek(startPosition + offset);
                var length = reader.ReadUInt16();
                sequences[i] = new ushort[length];
                for (int j = 0; j < length; j++)
                    sequences[i][j] = reader.ReadUInt16();
                reader.PopSeekPosition();
            }

            // Coverage is read after all sequences.
            reader.Seek(startPosition + coverage);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
    }
}
