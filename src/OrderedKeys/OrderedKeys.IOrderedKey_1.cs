/*
 * Range contract used by ISortedMap scans: a before-test against a value, plus comparable lower
 * and upper bounds.
 */
using System;
namespace OrderedKeys
{
    internal interface IOrderedKey<T>
    {
        bool IsBefore2(T value);
        IComparable<T> GetLowerBound();
        IComparable<T> GetUpperBound();
    }
}
