using PageWrappers;

namespace PageHandlers
{
	/// <summary>
	/// Called for each page.
	/// </summary>
	internal delegate void PageHandler(PageWrapper page);
}
