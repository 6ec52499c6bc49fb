/*
 * Base for lookup subtables that carry one Coverage2 value, set only by subclasses through
 * SetCoverage and read through GetCoverage. CreateTable picks the subtable reader from the lookup
 * kind and expects the reader to already be at the subtable.
 */
using System;

namespace FontTables.Base
{
    internal abstract class TableBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        public global::Coverage.Coverage2 GetCoverage()
        {
            return coverage;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void SetCoverage(global::Coverage.Coverage2 value)
        {
            coverage = value;
        }

        public static TableBase CreateTable(FontFile.FontReader reader, Lookups.LookupKind kind)
        {
            switch (kind)
            {
                case Lookups.LookupKind.Single:
                    return SingleSubstitutions.SingleSubstitution.Read(reader);
                case Lookups.LookupKind.Multiple:
                    return new SequenceArrayFormats.SequenceArrayTable(reader);
                case Lookups.LookupKind.Alternate:
                    return new FontArrayTables.OffsetArrayTable(reader);
                case Lookups.LookupKind.Ligature:
                    return new SequenceTables.ChainedSequenceTable(reader);
                case Lookups.LookupKind.Context:
                    return LookupSubtables.LookupSubtable.ReadSubtable(reader);
                // Any kind other than these five gives null rather than an exception, so callers
                // must check the result.
                default:
                    return null;
            }
        }

        protected TableBase()
        {
        }

        private global::Coverage.Coverage2 coverage;
    }
}
