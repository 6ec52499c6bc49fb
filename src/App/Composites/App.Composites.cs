using System.Collections.Generic;

namespace App.Composites
{
    /// <summary>
    /// Matches a node when any of its inner matchers does, checking them in order and stopping at
    /// the first match; with no matchers it never matches.
    /// </summary>
    internal class PageComposite : Filtering.IFilterMatcher
    {
        private readonly ICollection<Filtering.IFilterMatcher> matchers;

        public PageComposite(params Filtering.IFilterMatcher[] operations)
        {
            matchers = new List<Filtering.IFilterMatcher>(operations);
        }

        public PageComposite(Filtering.IFilterMatcher first, Filtering.IFilterMatcher second)
        {
            matchers = new LinkedList<Filtering.IFilterMatcher>();
            matchers.Add(first);
            matchers.Add(second);
        }

        public bool Matches(Model.ContentNode node)
        {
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
        /// Builds a new composite from the reset inner matchers. The CopyTo after the loop
        /// overwrites the reset results with the current matchers, so the new composite holds the
        /// same instances.
        /// </summary>
        public Filtering.IFilterMatcher Reset()
        {
            var operations = new Filtering.IFilterMatcher[matchers.Count];
            int i = 0;
            foreach (var c in matchers)
            {
                operations[i] = c.Reset();
                i++;
            }
            matchers.CopyTo(operations, 0);
            return new PageComposite(operations);
        }
    }
}
