// Stand-in for TallComponents.PDF.Rasterizer (not served here), its own reading of a PDF file:
// finds every indirect object (in the file and in Flate-compressed object streams; a later
// definition replaces an earlier one, as incremental updates do), then walks the page tree from
// the catalog and gives each page its media box, crop box and rotation, inherited from its
// parents where the page has none. Encrypted object streams are not read.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;

namespace TallComponents.PDF.Rasterizer
{
    internal class PdfFileReader
    {
        /// <summary>
        /// Objects are found by scanning the whole file for "n g obj" headers rather than by
        /// reading the cross-reference table. The generation number is not kept, so objects that
        /// share a number but differ in generation count as one, and the one later in the file
        /// wins.
        /// </summary>
        private static readonly Regex ObjectHeader = new Regex(@"(?<![0-9])(\d+)\s+\d+\s+obj\b");

        private static readonly Regex TrailerKeyword = new Regex(@"\btrailer\b");

        private readonly byte[] data;

        private readonly string text;

        // Each object with the file position that defines it, so that the latest one wins.
        private readonly Dictionary<int, (object Value, int Position)> objects = new Dictionary<int, (object, int)>();

        private readonly List<(Dictionary<string, object> Dictionary, byte[] Data, int Position)> streams = new List<(Dictionary<string, object>, byte[], int)>();

        internal PdfFileReader(byte[] data)
        {
            this.data = data;
            var chars = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
                chars[i] = (char)data[i];
            text = new string(chars);
        }

        internal List<Page> ReadPages()
        {
            ReadObjects();
            foreach (var stream in streams.Where(s => Name(s.Dictionary, "Type") == "ObjStm").ToList())
                ReadObjectStream(stream.Dictionary, stream.Data, stream.Position);
            var pages = new List<Page>();
            if (Resolve(FindCatalog()) is Dictionary<string, object> catalog)
                AddPages(Resolve(catalog.TryGetValue("Pages", out object root) ? root : null), null, null, 0, pages, new HashSet<object>());
            if (pages.Count == 0)
                throw new InvalidDataException("The PDF stand-in reader found no page in this file.");
            return pages;
        }

        private void ReadObjects()
        {
            int position = 0;
            Match header;
            while ((header = ObjectHeader.Match(text, position)).Success)
            {
                var parser = new PdfParser(data, header.Index + header.Length);
                object value = parser.ReadObject();
                position = parser.Position;
                parser.SkipWhite();
                if (value is Dictionary<string, object> dictionary && text.Length >= parser.Position + 6 && string.CompareOrdinal(text, parser.Position, "stream", 0, 6) == 0)
                {
                    // Stream data starts after the end of the line that holds "stream".
                    int start = parser.Position + 6;
                    if (start < text.Length && text[start] == '\r')
                        start++;
                    if (start < text.Length && text[start] == '\n')
                        start++;
                    int end = -1;
                    if (dictionary.TryGetValue("Length", out object length) && length is double count && start + (int)count <= text.Length
                        && text.IndexOf("endstream", start + (int)count, System.StringComparison.Ordinal) is int found && found >= 0
                        && text.Substring(start + (int)count, found - start - (int)count).Trim() == "")
                        end = start + (int)count;
                    if (end < 0)
                        end = text.IndexOf("endstream", start, System.StringComparison.Ordinal);
                    if (end < 0)
                        end = text.Length;
                    var streamData = new byte[end - start];
                    System.Array.Copy(data, start, streamData, 0, streamData.Length);
                    streams.Add((dictionary, streamData, header.Index));
                    position = System.Math.Min(text.Length, end + 9);
                }
                objects[int.Parse(header.Groups[1].Value)] = (value, header.Index);
            }
        }

        private void ReadObjectStream(Dictionary<string, object> dictionary, byte[] encoded, int position)
        {
            byte[] decoded = Decode(dictionary, encoded);
            if (decoded == null || !(Resolve(dictionary.TryGetValue("N", out object n) ? n : null) is double count) || !(Resolve(dictionary.TryGetValue("First", out object f) ? f : null) is double first))
                return;
            var header = new PdfParser(decoded, 0);
            for (int i = 0; i < (int)count; i++)
            {
                if (!(header.ReadObject() is double number) || !(header.ReadObject() is double offset))
                    return;
                if (objects.TryGetValue((int)number, out var known) && known.Position > position)
                    continue;
                objects[(int)number] = (new PdfParser(decoded, (int)first + (int)offset).ReadObject(), position);
            }
        }

        /// <summary>
        /// Flate-compressed data inflated; other filters are not read and give null.
        /// </summary>
        private byte[] Decode(Dictionary<string, object> dictionary, byte[] encoded)
        {
            object filter = Resolve(dictionary.TryGetValue("Filter", out object value) ? value : null);
            if (filter is List<object> filters && filters.Count == 1)
                filter = Resolve(filters[0]);
            if (filter == null)
                return encoded;
            // Decode parameters such as a PNG predictor are not applied here, and a filter array
            // of two or more entries gives null, whereas a full PDF reader applies predictors and
            // every filter of a chain.
            if (!(filter is string name) || name != "FlateDecode" || encoded.Length < 2)
                return null;
            try
            {
                // The first two bytes are the zlib header; DeflateStream reads the raw data after it.
                using (var input = new DeflateStream(new MemoryStream(encoded, 2, encoded.Length - 2), CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    input.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        /// <summary>
        /// The catalog named by the last trailer or cross-reference stream, else the last object
        /// whose type is Catalog.
        /// </summary>
        private object FindCatalog()
        {
            object root = null;
            int rootPosition = -1;
            foreach (Match trailer in TrailerKeyword.Matches(text))
            {
                if (new PdfParser(data, trailer.Index + trailer.Length).ReadObject() is Dictionary<string, object> dictionary && dictionary.TryGetValue("Root", out object value) && trailer.Index > rootPosition)
                {
                    root = value;
                    rootPosition = trailer.Index;
                }
            }
            foreach (var stream in streams.Where(s => Name(s.Dictionary, "Type") == "XRef" && s.Dictionary.ContainsKey("Root")))
            {
                if (stream.Position > rootPosition)
                {
                    root = stream.Dictionary["Root"];
                    rootPosition = stream.Position;
                }
            }
            if (root != null)
                return root;
            return objects.Values.Where(o => o.Value is Dictionary<string, object> d && Name(d, "Type") == "Catalog").OrderBy(o => o.Position).Select(o => o.Value).LastOrDefault();
        }

        private void AddPages(object node, Rectangle mediaBox, Rectangle cropBox, int rotate, List<Page> pages, HashSet<object> visited)
        {
            if (!(node is Dictionary<string, object> dictionary) || !visited.Add(dictionary))
                return;
            mediaBox = Box(dictionary, "MediaBox") ?? mediaBox;
            cropBox = Box(dictionary, "CropBox") ?? cropBox;
            if (Resolve(dictionary.TryGetValue("Rotate", out object value) ? value : null) is double angle)
                rotate = (int)angle;
            if (Resolve(dictionary.TryGetValue("Kids", out object kids) ? kids : null) is List<object> children)
            {
                foreach (object child in children)
                    AddPages(Resolve(child), mediaBox, cropBox, rotate, pages, visited);
            }
            else
            {
                // A page without a media box anywhere gets a US Letter one, 612 by 792 units.
                pages.Add(new Page(mediaBox ?? new Rectangle(0, 0, 612, 792), cropBox, rotate));
            }
        }

        private Rectangle Box(Dictionary<string, object> dictionary, string key)
        {
            if (!(Resolve(dictionary.TryGetValue(key, out object value) ? value : null) is List<object> array) || array.Count < 4)
                return null;
            var numbers = array.Take(4).Select(Resolve).ToList();
            if (numbers.Any(number => !(number is double)))
                return null;
            return new Rectangle((double)numbers[0], (double)numbers[1], (double)numbers[2], (double)numbers[3]);
        }

        private string Name(Dictionary<string, object> dictionary, string key) =>
            Resolve(dictionary.TryGetValue(key, out object value) ? value : null) as string;

        private object Resolve(object value)
        {
            // A chain of references ends after as many steps as there are objects.
            for (int steps = 0; value is PdfReference reference && steps <= objects.Count; steps++)
                value = objects.TryGetValue(reference.Number, out var target) ? target.Value : null;
            return value is PdfReference ? null : value;
        }
    }
}
