/*
 * Walks a page collection by index and hands out each page wrapper in order through the standard
 * enumerator protocol.
 */
using System.Collections;
using System.Collections.Generic;

namespace PageEnumerators
{
    
    internal class PageEnumerator : IEnumerator<PageWrappers.IPageWrapper>
    {
        private PageCollections.IPageCollection collection;
        private int position;

        internal PageEnumerator(PageCollections.IPageCollection collection)
        {
            // Starts at -1 so that the first MoveNext lands on index 0.
            position = -1;
            this.collection = collection;
        }

        public void Dispose()
        {
            collection = null;
        }

        public bool MoveNext()
        {
            // Count is read on each call, so a collection of 3 pages gives indexes 0, 1 and 2,
            // then false.
            position++;
            if (position >= collection.Count)
            {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            position = -1;
        }

        public PageWrappers.IPageWrapper Current => collection[position];

        object IEnumerator.Current => Current;

    }
}
