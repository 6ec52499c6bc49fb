/*
 * Callback type that receives one PageWrapper and returns nothing.
 */
using App.Pages;

namespace PageHandlers
{
	internal delegate void PageHandler(PageWrapper page);
}
