/*
 * Combines several matchers into one that matches a node when any inner matcher does, checking
 * them in insertion order and stopping at the first hit. The array constructor copies its
 * arguments into a list, the two-argument one fills a linked list, and Reset rebuilds a composite
 * from each inner matcher's reset copy.
 */
using System.Collections.Generic;

namespace App.Composites
{
    internal class PageComposite : global::Filtering.IFilterMatcher
    {
        private readonly ICollection<global::Filtering.IFilterMatcher> matchers;

        public PageComposite(params global::Filtering.IFilterMatcher[] operations)
        {
            matchers = new List<global::Filtering.IFilterMatcher>(operations);
        }

        public PageComposite(global::Filtering.IFilterMatcher first, global::Filtering.IFilterMatcher second)
        {
            matchers = new LinkedList<global::Filtering.IFilterMatcher>();
            matchers.Add(first);
            matchers.Add(second);
        }

        public bool Matches(global::Model.ContentNode node)
        {
            // With no inner matchers the loop never runs and the result is false.
            foreach (var c in matchers)
            {
                if (c.Matches(node))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new composite from the reset inner matchers, in their original order, leaving
        /// this one unchanged.
        /// </summary>
        public global::Filtering.IFilterMatcher Reset()
        {
            var operations = new global::Filtering.IFilterMatcher[matchers.Count];
            int i = 0;
            foreach (var c in matchers)
            {
                operations[i] = c.Reset();
                i++;
            }
            return new PageComposite(operations);
        }
    }
}
