/*
 * Wraps an array of byte-number runs; Runs, GetCodes and ToBytes all return the stored array
 * itself, so writes through any of them change this set.
 */
namespace TextRunSets
{
    internal class TextRunSet
    {
        private readonly Primitives.ByteNumber[] runs;

        public TextRunSet(Primitives.ByteNumber[] runs)
        {
            // The caller's array is kept as given, not copied, so the caller's later changes show
            // here too.
            this.runs = runs;
        }

        public Primitives.ByteNumber[] Runs
        {
            get { return runs; }
        }

        public Primitives.ByteNumber[] GetCodes()
        {
            return runs;
        }

        public Primitives.ByteNumber[] ToBytes()
        {
            return runs;
        }

        public TextRunSet Clone()
        {
            // Clone copies only the array, so both sets share the same ByteNumber elements.
            return new TextRunSet((Primitives.ByteNumber[])(Runs.Clone()));
        }
    }

}
