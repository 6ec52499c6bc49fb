/*
 * Source that yields its texts as a sequence of strings.
 */
using System.Collections.Generic;

namespace TextSources
{
	internal interface ITextSource
	{
		IEnumerable<string> ExtractTexts();
	}
}
