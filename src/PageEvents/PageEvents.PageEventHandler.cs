using App.Documents;
namespace PageEvents
{
    /// <summary>
    /// Raised by the page collection for a single page.
    /// </summary>
    internal delegate void PageEventHandler(PageCollection sender, PageWrappers.PageWrapper page);
}
