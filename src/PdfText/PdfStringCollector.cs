/*
 * Collects strings in order and joins them on ToString, appending a separator fetched from the
 * string lookup after every entry, the last one included, so an empty collector gives an empty
 * string.
 */
using System.Collections.Generic;
using System.Text;

namespace PdfText
{
    internal class PdfStringCollector
    {
        private readonly List<string> _entries;

        public PdfStringCollector()
        {
            _entries = new List<string>();
        }

        public void Append(string text)
        {
            _entries.Add(text);
        }

        public override string ToString()
        {
            StringBuilder log = new StringBuilder();
            foreach (string text in _entries)
            {
                log.Append(text);
                log.Append(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96922207));
            }
            return log.ToString();
        }
    }
}
