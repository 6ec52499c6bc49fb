/*
 * Base type for single substitutions. Read consumes the format word and builds the delta or array
 * variant from the rest. Both variants implement TrySubstitute by mapping a substitute value back
 * to its coverage glyph.
 */
namespace SingleSubstitutions
{
    internal abstract class SingleSubstitution : FontTables.Base.TableBase
    {
        public abstract bool TrySubstitute(ushort p0, out ushort p1);
        public static FontTables.Base.TableBase Read(FontFile.FontReader reader)
        {
            var format = reader.ReadUInt16();
            switch (format) {
                case 1:
                    return new DeltaSubstitutionFormats.DeltaSubstitution(reader);
                case 2:
                    return new ArraySubstitutionFormats.ArraySubstitution(reader);
                default:
                    // Formats other than 1 and 2 yield null, with the format word already
                    // consumed.
                    return null;
            }
        }
    }
}
