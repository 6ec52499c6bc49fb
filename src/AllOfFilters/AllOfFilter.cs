/*
 * Combines several int matchers so that a position in formatted text matches only when every inner
 * matcher accepts it. Reset builds a new combined matcher from each inner matcher's own reset
 * copy, keeping their order.
 */
using System.Collections.Generic;
using IntMatching;
using FormattedTexts;

namespace AllOfFilters
{
    internal class AllOfFilter : IIntMatcher
    {
        private readonly ICollection<IIntMatcher> operations;

        public AllOfFilter(params IIntMatcher[] operations)
        {
            // The params array is copied into a new List, so later changes to the caller's array
            // do not affect this matcher.
            this.operations = new List<IIntMatcher>(operations);
        }

        public AllOfFilter(IIntMatcher first, IIntMatcher second)
        {
            // Stores a linked list here rather than a List; both forms keep the given order, which
            // is also the evaluation order.
            operations = new LinkedList<IIntMatcher>();
            operations.Add(first);
            operations.Add(second);
        }

        public bool Matches(FormattedText text, int index)
        {
            // Returns false at the first rejecting matcher without consulting the rest; with no
            // matchers the loop never runs and every position matches.
            foreach (IIntMatcher operation in operations)
            {
                if (!operation.Matches(text, index))
                {
                    return false;
                }
            }

            return true;
        }

        public IIntMatcher Reset()
        {
            IIntMatcher[] array = new IIntMatcher[operations.Count];
            int num = 0;
            foreach (IIntMatcher operation in operations)
            {
                array[num] = operation.Reset();
                num++;
            }

            // The result always holds a List, even when this instance was built with the
            // two-argument constructor.
            return new AllOfFilter(array);
        }
    }
}
