/*
 * Creates a lookup subtable by reading its format word and passing the reader to the matching
 * constructor. Those constructors expect the word already consumed.
 */
namespace LookupSubtables
{
    internal class LookupSubtable : FontTables.Base.TableBase
    {
        public static LookupSubtable ReadSubtable(FontFile.FontReader reader)
        {
            var format = reader.ReadUInt16();
            switch (format) {
                case 1:
                    return new ChainedSequenceFormats.ChainedSequenceSubtable(reader);
                case 2:
                    return new ChainedClassFormats.ChainedClassSubtable(reader);
                case 3:
                    // Format 3 produces an empty subtable and reads nothing further.
                    return new NullFormats.NullSubtable();
                default:
                    // Unknown formats return null, which callers must handle.
                    return null;
            }
        }
    }
}
