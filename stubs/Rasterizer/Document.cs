// Stand-in for TallComponents.PDF.Rasterizer (not served here): a PDF document read from a
// stream, with its pages, their boxes and rotation as the file gives them.
using System.IO;

namespace TallComponents.PDF.Rasterizer
{
    public class Document
    {
        /// <summary>
        /// Reads the whole stream from its start, then puts it back where it was; the stream stays
        /// open and is not used again.
        /// </summary>
        public Document(Stream stream)
        {
            long position = stream.CanSeek ? stream.Position : 0;
            if (stream.CanSeek)
                stream.Position = 0;
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            if (stream.CanSeek)
                stream.Position = position;
            Pages = new PageCollection(new PdfFileReader(buffer.ToArray()).ReadPages());
        }

        public PageCollection Pages { get; }
    }
}
