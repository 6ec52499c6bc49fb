using System.Collections;
using System.Collections.Generic;
using CharCodeMap;

namespace SymbolSequences
{
    /// <summary>
    /// The characters of a font subset in the order they were added, each once.
    /// </summary>
    internal class SymbolSequence : IEnumerable<CharCodeEntry>
    {
        private readonly List<CharCodeEntry> entries = new List<CharCodeEntry>();
        private readonly HashSet<uint> added = new HashSet<uint>();

        public void Add(uint unicode)
        {
            if (added.Add(unicode))
            {
                entries.Add(new CharCodeEntry(unicode));
            }
        }

        public IEnumerator<CharCodeEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
