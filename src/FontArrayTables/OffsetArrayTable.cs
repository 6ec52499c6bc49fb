/*
 * Reads a table of offsets, each pointing to a ushort count followed by that many ushort values,
 * plus a coverage table. The reader starts at the format word, so offsets are relative to that
 * position.
 */
namespace FontArrayTables
{
    internal class OffsetArrayTable : FontTables.Base.TableBase
    {
        private readonly ushort[][] sequences;
        public OffsetArrayTable(FontFile.FontReader reader)
        {
            long pos = reader.Position;
            // Skips the format word; its value is not checked.
            reader.ReadUInt16();
            var coverage = reader.ReadUInt16();
            var class1Count = reader.ReadUInt16();

            sequences = new ushort[class1Count][];
            for (int i = 0; i < class1Count; i++) {
                var offset = reader.ReadUInt16();
                // Saves the position in the offset list so the next offset is read after returning
                // from the array.
                reader.PushSeekPosition();

                reader.Seek(pos + offset);
                var class2Length = reader.ReadUInt16();
                sequences[i] = new ushort[class2Length];
                for (int j = 0; j < class2Length; j++)
                    sequences[i][j] = reader.ReadUInt16();

                reader.PopSeekPosition();
            }

            // Coverage is read last, after every sequence.
            reader.Seek(pos + coverage);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
    }
}
