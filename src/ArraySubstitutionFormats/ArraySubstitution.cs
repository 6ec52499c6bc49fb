/*
 * Reads a single-substitution subtable made of a coverage offset and an array of ushort values,
 * and maps a value found in that array back to the coverage glyph at the same index. The
 * constructor runs after SingleSubstitution.Read has consumed the format word. Offsets are
 * resolved from that word's position. TrySubstitute searches the array first and then walks the
 * coverage enumeration to the matching position.
 */
namespace ArraySubstitutionFormats
{
    internal class ArraySubstitution : SingleSubstitutions.SingleSubstitution
    {
        private readonly ushort[] substitutes;
        public ArraySubstitution(FontFile.FontReader reader)
        {
            // The format word is already consumed, so the subtable start lies two bytes back; the
            // coverage offset is relative to it.
            long startPosition = reader.Position - 2;
            var coverageOffset = reader.ReadUInt16();
            var inputCount = reader.ReadUInt16();

            substitutes = new ushort[inputCount];
            for (int i = 0; i < inputCount; i++)
                substitutes[i] = reader.ReadUInt16();

            reader.Seek(startPosition + coverageOffset);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }

        /// <summary>
        /// Lookup runs in reverse: with substitutes {10, 20} and coverage {5, 6}, nr 20 matches
        /// index 1 and yields 6.
        /// </summary>
        public override bool TrySubstitute(ushort nr, out ushort userSpacePosition)
        {
            for(int i=0; i < substitutes.Length; i++)
            {
                if (substitutes[i] == nr)
                {
                    int coverageIndex = 0;
                    foreach (var glyph in GetCoverage())
                    {
                        if (coverageIndex++ == i)
                        {
                            userSpacePosition = glyph;
                            return true;
                        }
                    }
                    // Only the first match in the array is tried; if coverage has too few glyphs,
                    // the search ends in failure even when a later duplicate exists.
                    break;
                }
            }
            
            userSpacePosition = 0;
            return false;
        }
    }
}
