// Stand-in for TallComponents.PDF.Rasterizer (not served here): a document's pages in page
// order.
using System.Collections;
using System.Collections.Generic;

namespace TallComponents.PDF.Rasterizer
{
    public class PageCollection : IEnumerable<Page>
    {
        private readonly List<Page> pages;

        internal PageCollection(List<Page> pages)
        {
            this.pages = pages;
        }

        public Page this[int index] => pages[index];

        public IEnumerator<Page> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
