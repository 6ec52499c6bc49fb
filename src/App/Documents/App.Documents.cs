/*
 * Presents an underlying page list as indexed page wrappers, creating each wrapper on first access
 * and caching it by its position. Wrappers made by the indexer are subscribed so that their
 * content changes are raised again as PageChanged, with the collection as sender. Add appends to
 * the list and caches the wrapper under the new last index, and Dispose unhooks and disposes every
 * cached wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Pages;

namespace App.Documents
{
    internal class PageCollection : PageTreeNodes.PdfObjectBase, PageCollections.IPageCollection, IEnumerable<PageWrappers.IPageWrapper>, IEnumerable, IDisposable
    {
        public event PageEvents.PageEventHandler PageChanged;

        private readonly PdfPageList.PageList pageList;
        /// <summary>
        /// Keyed by list position, and filled only by the indexer and Add.
        /// </summary>
        private readonly Dictionary<int, PageWrapper> pages;

        internal PageCollection(PdfPageList.PageList pageList)
        {
            pages = new Dictionary<int, PageWrapper>();
            this.pageList = pageList;
        }

        public int Count => pageList.Count;

        public void Add(PageWrapper page)
        {
            pageList.AddPage(page.GetPage());
            // After appending, Count - 1 is the new page's position, so a list that held 3 pages
            // caches the new one under index 3.
            pages.Add(pageList.Count - 1, page);
            AddChild(page);
        }

        public void Remove(PageWrapper page)
        {
            PdfPageList.PageList.ValidatePage(page.GetPage());
            RemoveChild(page);
        }

        public PageWrappers.IPageWrapper this[int index]
        {
            get
            {
                if (pages.TryGetValue(index, out PageWrapper page))
                {
                    return page;
                }
                // The list entry must be a page object, or the cast throws.
                page = new PageWrapper((PageObjects2.IPageObject)pageList[index]);
                page.ContentChanged += HandlePageContentChanged;
                pages.Add(index, page);
                AddChild(page);
                return page;
            }
        }

        private void HandlePageContentChanged(PageWrapper page)
        {
            OnPageChanged(page);
        }

        private void OnPageChanged(PageWrapper page)
        {
            PageChanged?.Invoke(this, page);
        }

        public IEnumerator<PageWrappers.IPageWrapper> GetEnumerator()
        {
            return new PageEnumerators.PageEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (var entry in pages)
            {
                if (entry.Value != null)
                {
                    entry.Value.ContentChanged -= HandlePageContentChanged;
                    entry.Value.Dispose();
                }
            }
            GC.SuppressFinalize(this);
        }
    }

}
