using Pdf.TaggedStructure;

namespace MarkInfos
{
    /// <summary>
    /// The document's mark information (catalog MarkInfo) with its flags as plain values; null
    /// means the entry is absent.
    /// </summary>
    internal class MarkInfo
    {
        private readonly PdfMarkInfo dictionary;

        /// <summary>
        /// One wrapper per dictionary, kept in its tag.
        /// </summary>
        public static MarkInfo CreateFromPOS(PdfMarkInfo dictionary)
        {
            if (dictionary.GetTag() == null)
            {
                dictionary.SetTag(new MarkInfo(dictionary));
            }
            return (MarkInfo)dictionary.GetTag();
        }

        private MarkInfo(PdfMarkInfo dictionary)
        {
            this.dictionary = dictionary;
        }

        public PdfMarkInfo GetDictionary()
        {
            return dictionary;
        }

        public bool? Marked
        {
            get
            {
                return dictionary.Marked?.GetBoolean().GetValue();
            }
        }

        public bool? Suspects
        {
            get
            {
                return dictionary.Suspects?.GetBoolean().GetValue();
            }
        }
    }
}
