/*
 * Sorted map contract with two kinds of call. Find calls return the next or previous entry
 * relative to a comparable key, inclusively or not. Scan calls run forward or backward over an
 * IOrderedKey range.
 */
using OrderedKeys;
using System;
using System.Collections.Generic;
namespace SortedMaps
{
    internal interface ISortedMap<TKey, TValue>
    {
        KeyValuePair<TKey, TValue> FindNext(IComparable<TKey> key, bool inclusive);

        KeyValuePair<TKey, TValue> FindPrev(IComparable<TKey> key, bool inclusive);

        IEnumerable<KeyValuePair<TKey, TValue>> ScanForward(IOrderedKey<TKey> range);

        IEnumerable<KeyValuePair<TKey, TValue>> ScanBackward(IOrderedKey<TKey> range);
    }
}
