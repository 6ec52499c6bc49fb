/*
 * Empty lookup subtable type for format 3, carrying no data.
 */
namespace NullFormats
{
    internal class NullSubtable : LookupSubtables.LookupSubtable
    {
    }
}
