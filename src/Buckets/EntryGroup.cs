/*
 * Holds one font's table entries keyed by their 32-bit tag, with at most one entry per tag.
 * Enumeration follows ascending tag order, which ArchiveFile relies on to write placeholder and
 * final directory records in matching order.
 */
using ArchiveEntries;

using System.Collections;
using System.Collections.Generic;

namespace Buckets
{
    /// 
    /// Table dictionary.
    /// 
    internal class EntryGroup : IEnumerable<ArchiveEntry>
    {
        private readonly SortedDictionary<uint, ArchiveEntry> _dictionary;

        /// 
        /// Item by tag.
        /// 
        /// The value.
        public ArchiveEntry Find(uint tag) => _dictionary.TryGetValue(tag, out ArchiveEntry result) ? result : null;

        /// 
        /// Has this table?
        /// 
        /// Tag.
        public bool ContainsTag(uint tag)
        {
            return _dictionary.ContainsKey(tag);
        }

        /// 
        /// Add.
        /// 
        /// The value.
        public void Add(ArchiveEntry value)
        {
            // Indexer assignment replaces an existing entry with the same tag instead of throwing,
            // so Count does not grow for a duplicate.
            _dictionary[value.Tag] = value;
        }

        /// 
        /// Count.
        /// 
        public int Count => _dictionary.Count;

        /// 
        /// Get enumerator.
        /// 
        /// Enumerator
        public IEnumerator<ArchiveEntry> GetEnumerator()
        {
            return _dictionary.Values.GetEnumerator();
        }

        /// 
        /// Get enumerator.
        /// 
        /// Enumerator
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// 
        /// Constructor.
        /// 
        public EntryGroup()
        {
            _dictionary = new SortedDictionary<uint, ArchiveEntry>();
        }
    }
}
