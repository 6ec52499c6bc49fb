/*
 * Callback that receives the page document named as sender and the affected page.
 */
namespace PageEvents2
{
	internal delegate void PageChangedHandler(PdfReport.PageDocument sender, App.Pages.PageWrapper page);
}
