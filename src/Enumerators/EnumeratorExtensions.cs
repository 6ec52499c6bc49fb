using System;
using System.Collections.Generic;

namespace Enumerators
{
    /// <summary>
    /// Lets an enumerator be walked with foreach and LINQ, and runs an action on each item.
    /// </summary>
    internal static class EnumeratorExtensions
    {
        /// <summary>
        /// The items that remain in the enumerator, read as they are asked for.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerator<T> enumerator)
        {
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
