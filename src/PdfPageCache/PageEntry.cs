namespace PdfPageCache
{
	/// <summary>
	/// One slot of the page cache's ring of entries.
	/// </summary>
	internal class PageEntry
	{
	}
}
