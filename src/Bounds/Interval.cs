/*
 * Holds a range as a lower and an upper bound, each an IComparable<T>. The parameterless
 * constructor builds an unbounded range from two sentinels. MinSentinel compares below every T and
 * MaxSentinel compares above every T, so code comparing against the bounds needs no special case
 * for a missing one. For an unbounded range the getters return fresh sentinels; otherwise they
 * return the stored bounds.
 */
using System;
using OrderedKeys;

namespace Bounds
{
    internal class Interval<T> : IOrderedKey<T>
    {
        readonly IComparable<T> lowerBound;

        readonly IComparable<T> upperBound;

        readonly bool isUnbounded;

        public Interval(IComparable<T> lower,
                        IComparable<T> upper)
        {
            // isUnbounded keeps its default false here, so the getters hand back these two values
            // as given.
            lowerBound = lower;
            upperBound = upper;
        }

        public Interval()
        {
            lowerBound = new MinSentinel();
            upperBound = new MaxSentinel();
            isUnbounded = true;
        }

        public bool IsBefore2(T key)
        {
            return true;
        }

        public static Interval<T> CreateUnbounded()
        {
            return new Interval<T>();
        }

        public IComparable<T> GetLowerBound()
        {
            if (!isUnbounded)
            {
                return lowerBound;
            }

            IComparable<T> lower = new MinSentinel();
            return lower;
        }

        public IComparable<T> GetUpperBound()
        {
            if (!isUnbounded)
            {
                return upperBound;
            }

            IComparable<T> upper = new MaxSentinel();
            return upper;
        }

        internal class MaxSentinel : IComparable<T>
        {
            public int CompareTo(T other)
            {
                return 1;
            }
        }

        internal class MinSentinel : IComparable<T>
        {
            public int CompareTo(T other)
            {
                return -1;
            }
        }
    }
}
