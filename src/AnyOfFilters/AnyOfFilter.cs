/*
 * Combines several int matchers so that a position in formatted text matches when at least one
 * inner matcher accepts it. Reset builds a new combined matcher from each inner matcher's reset
 * copy, keeping their order.
 */
using System.Collections.Generic;
using IntMatching;
using FormattedTexts;

namespace AnyOfFilters
{
    internal class AnyOfFilter : IIntMatcher
    {
        private readonly ICollection<IIntMatcher> operations;

        public AnyOfFilter(params IIntMatcher[] operations)
        {
            this.operations = new List<IIntMatcher>(operations);
        }

        public AnyOfFilter(IIntMatcher first, IIntMatcher second)
        {
            // Stores a linked list here rather than a List; both forms keep the given order, which
            // is also the evaluation order.
            operations = new LinkedList<IIntMatcher>();
            operations.Add(first);
            operations.Add(second);
        }

        public bool Matches(FormattedText text, int index)
        {
            // Returns true at the first accepting matcher without consulting the rest; with no
            // matchers nothing can accept, so the result is false.
            foreach (IIntMatcher operation in operations)
            {
                if (operation.Matches(text, index))
                {
                    return true;
                }
            }

            return false;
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

            return new AnyOfFilter(array);
        }
    }
}
