using System.Collections.Generic;

namespace TextExtraction2
{
	/// <summary>
	/// Yields the extracted text pieces in order.
	/// </summary>
	internal interface ITextSource
	{
		IEnumerable<string> ExtractTexts();
	}
}
