/*
 * Delegate for page events that passes the PageCollection sender and a PageWrapper.
 */
using App.Documents;
namespace PageEvents
{
    internal delegate void PageEventHandler(PageCollection sender, App.Pages.PageWrapper page);
}
