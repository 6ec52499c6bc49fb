/*
 * Reads a delta-based single substitution, where a coverage glyph plus a signed delta gives its
 * substitute. TrySubstitute maps a substitute back to its coverage glyph.
 */
namespace DeltaSubstitutionFormats
{
    internal class DeltaSubstitution : SingleSubstitutions.SingleSubstitution
    {
        private readonly short delta;
        public DeltaSubstitution(FontFile.FontReader reader)
        {
            long startPosition = reader.Position - 2;
            var coverageOffset = reader.ReadUInt16();
            delta = reader.ReadInt16();
            reader.Seek(startPosition + coverageOffset);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
        /// <summary>
        /// Sums are computed as int without wrapping: glyph 100 with delta 5 matches nr 105. Glyph
        /// 3 with delta -5 gives -2, which no ushort nr can equal.
        /// </summary>
        public override bool TrySubstitute(ushort nr, out ushort userSpacePosition)
        {
            foreach (var j in GetCoverage())
            {
                if (j + delta == nr)
                {
                    userSpacePosition = j;
                    return true;
                }
            }

            userSpacePosition = 0;
            return false;
        }
    }
}
