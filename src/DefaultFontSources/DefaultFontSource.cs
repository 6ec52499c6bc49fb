using System.Collections.Generic;
using TextSources;

namespace DefaultFontSources
{
    /// <summary>
    /// The font source a FontIndexer uses when it is given none: it lists no font files, so the
    /// indexer reads the system font folder.
    /// </summary>
    internal class DefaultFontSource : ITextSource
    {
        public IEnumerable<string> ExtractTexts()
        {
            return new string[0];
        }
    }
}
