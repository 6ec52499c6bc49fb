/*
 * Extension helpers over sequences. Pairwise pairs each element with its neighbour. The min/max
 * finders return the first element whose key matches the extreme key. The two grouping helpers
 * build a lookup by key and reuse those finders to return one whole group. ToSymbol maps a diff
 * kind to a one-character marker.
 */
using LinqExtensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LinqExtensions
{
    static class EnumerableExtensions
    {

        /// <summary>
        /// Yields overlapping neighbour pairs, e.g. 1,2,3 gives (1,2) then (2,3); a source with
        /// zero or one element yields nothing.
        /// </summary>
        public static IEnumerable<Tuple<T, T>> Pairwise<T>(this IEnumerable<T> source)
        {
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    yield break;
                }
                T previous = enumerator.Current;
                while (enumerator.MoveNext())
                {
                    T current = enumerator.Current;
                    yield return new Tuple<T, T>(previous, current);
                    previous = current;
                }
            }
        }

        public static TSource FirstWithMinKey<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            // The minimum is recomputed over the whole source for each candidate, so the source
            // must give the same elements each time it is enumerated; an empty source returns
            // default(TSource).
            return source.FirstOrDefault(delegate (TSource item)
            {
                TResult key = selector(item);
                return key.Equals(source.Min(selector));
            });
        }

        public static TSource FirstWithMaxKey<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return source.FirstOrDefault(delegate (TSource item)
            {
                TResult key = selector(item);
                return key.Equals(source.Max(selector));
            });
        }

        public static IEnumerable<TSource> DistinctKeys<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Groups are compared by key, so the result is every element sharing the smallest key,
            // e.g. keys 3,1,1 return both key-1 elements; an empty source gives a null group.
            return source.ToLookup(keySelector).FirstWithMinKey((IGrouping<TKey, TSource> n) => n.Key);
        }

        public static IEnumerable<TSource> DistinctGroupKeys<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return source.ToLookup(keySelector).FirstWithMaxKey((IGrouping<TKey, TSource> n) => n.Key);
        }

        public static char ToSymbol(this DiffKindHolder.DiffKind kind)
        {
            if (kind == DiffKindHolder.DiffKind.Unchanged)
            {
                return '=';
            }
            if (kind == DiffKindHolder.DiffKind.Inserted)
            {
                return '+';
            }
            if (kind == DiffKindHolder.DiffKind.Deleted)
            {
                return '-';
            }
            if (kind == DiffKindHolder.DiffKind.Modified)
            {
                return 'M';
            }
            // Any kind other than the four above throws.
            throw new Exception();
        }
    }
}
