/*
 * Reads document metadata fields from two sources, the XMP metadata stream and the Info
 * dictionary, and picks one answer. Each public getter gets an XMP candidate from a private Read
 * method and an Info candidate from the document, then passes both to SelectValue or SelectDate.
 * Those two compare the two sources' modification dates to choose, so every getter parses the XMP
 * stream more than once per call. The file identifier getters fall back to the trailer's ID array
 * instead of Info and show its entries as a GUID or hex string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Buffers;
using Collections2;
using Formatting;
using Parsing;
using PdfDocuments;
using Strings;
namespace PdfMetadata
{
    internal class DocumentInfoReader
    {
        /// <summary>
        /// Byte count an identifier entry must have to be shown as a GUID; the constructor sets it
        /// to 16, the length new Guid(byte[]) requires.
        /// </summary>
        private readonly int guidLength;

        /// <summary>
        /// The XMP author candidate is one joined string; see ReadXmpAuthors for the case where it
        /// is empty rather than null.
        /// </summary>
        public static string GetAuthor(
            PdfRasterizerDocument a)
        {
            return SelectValue(
                a,
                ReadXmpAuthors(a),
                a.Info?.Author);
        }

        public static string GetSubject(
            PdfRasterizerDocument a)
        {
            return SelectValue(
                a,
                ReadXmpSubject(a),
                a.Info?.Subject);
        }

        public static string GetKeywords(
            PdfRasterizerDocument a)
        {
            // ReadXmpValue gives only the inner text of the first node the XPath matches.
            string b = ReadXmpValue(
                a, 
                StringDecoder.Decode(unchecked(1525186253 + 1738175000) ^ -1031648997));
            return SelectValue(
                a,
                 b,
                a.Info?.Keywords);
        }

        public static string GetCreator(
            PdfRasterizerDocument a)
        {
            string b = ReadXmpValue(
                a,
                StringDecoder.Decode(unchecked(1078401745 + 1561828294) ^ -1654780787));
            return SelectValue(
                a,
                 b,
                a.Info?.Creator);
        }

        public static string GetProducer(
            PdfRasterizerDocument a)
        {
            string b = ReadXmpValue(
                a,
                StringDecoder.Decode(-1356068081 >> 6 ^ -21231088));
            return SelectValue(
                a,
                 b,
                a.Info?.Producer);
        }

        /// <summary>
        /// Unlike the other getters this is an instance method, because formatting the trailer
        /// fallback needs the guidLength field.
        /// </summary>
        public string GetFirstFileId(
            PdfRasterizerDocument a)
        {
            string b = ReadXmpValue(
               a, 
               StringDecoder.Decode(unchecked(1525186253 + 1738175000) ^ -1031648579));
            return SelectValue(
                a,
                 b,
                 ReadFirstFileId(a));
        }

        public string GetSecondFileId(
            PdfRasterizerDocument a)
        {
            string b = ReadXmpValue(
                a,
                StringDecoder.Decode(-239793472 ^ -239750980));
            return SelectValue(
                a,
                 b,
                 ReadSecondFileId(a));
        }

        public static DateTimeOffset? GetCreationDate(
            PdfRasterizerDocument a)
        {
            return SelectDate(
                a,
                ReadXmpDate(a, StringDecoder.Decode(-2119928481 ^ -2119905281)),
                a.Info?.CreationDate);
        }

        public static DateTimeOffset? GetModificationDate(
            PdfRasterizerDocument a)
        {
            return SelectDate(
                a,
                ReadXmpModificationDate(a),
                a.Info?.GetModDate());
        }

        public static string GetTitle(
            PdfRasterizerDocument a)
        {
            string b = ReadXmpTitle(a);

            return SelectValue(
                a, 
                b,
                a.Info?.Title);
        }

        /// <summary>
        /// Chooses between the XMP value b and the Info value c by which source was modified later.
        /// A missing date on either side counts as DateTimeOffset.MinValue. If both dates are
        /// missing or equal, e &gt; d is false, so the Info value wins and the XMP value is used
        /// only when Info's is null. If only XMP has a date, it beats MinValue and the XMP value is
        /// preferred.
        /// </summary>
        private static string SelectValue(
            PdfRasterizerDocument a,
            string b,
            string c)
        {
            
            DateTimeOffset d = a.Info?
                .GetModDate() ?? DateTimeOffset.MinValue;
            DateTimeOffset e = ReadXmpModificationDate(a) ?? DateTimeOffset.MinValue;
            if (e > d)
            {
                return b ?? c;
            }
            return c ?? b;
        }

        /// <summary>
        /// Same rule as SelectValue, applied to dates; a null from the winning source still falls
        /// through to the other source's date.
        /// </summary>
        private static DateTimeOffset? SelectDate(
            PdfRasterizerDocument a,
            DateTimeOffset? b,
            DateTimeOffset? c)
        {
            DateTimeOffset d = a.Info?
                .GetModDate() ?? DateTimeOffset.MinValue;
            DateTimeOffset e = ReadXmpModificationDate(a) ?? DateTimeOffset.MinValue;
            if (e > d)
            {
                return  b ?? c;
            }
            return c ?? b;
        }

        /// <summary>
        /// Null-conditional calls make a missing trailer or identifier give null, and the count
        /// check handles an empty array.
        /// </summary>
        private string ReadFirstFileId(PdfRasterizerDocument a)
        {
            PdfArray b = a.GetTrailer()?
                .GetFileIdentifier()?.ID;
            if (b != null &&
                b.Count > 0)
            {
                return FormatFileId(
                    b.GetAt(0));
            }
            return null;
        }

        private string ReadSecondFileId(
            PdfRasterizerDocument a)
        {
            PdfArray b = 
                a.GetTrailer()?.GetFileIdentifier()?.ID;
            // The second entry sits at index 1, so an array with one entry gives null.
            if (b != null && 
                b.Count > 1)
            {
                return FormatFileId(
                    b.GetAt(1));
            }
            return null;
        }

        /// <summary>
        /// Only string entries are formatted; any other kind of value gives null. For a 16-byte
        /// string, new Guid(byte[]) reads the first three groups little-endian, so the text is not
        /// a plain hex dump of those bytes. Any other length, zero included, is written by
        /// HexFormatter as hex.
        /// </summary>
        private string FormatFileId(ParsedValue a)
        {
            if (a.IsString())
            {
                byte[] b = a.AsString()
                    .GetBytes();
                if (b.Length == guidLength)
                {
                    Guid guid = new Guid(b);

                    return guid
                        .ToString(
                            StringDecoder.Decode(-298963381 ^ -298937205));
                }
                return HexFormatter
                    .ToHexString(b);
            }
            return null;
        }

        /// <summary>
        /// Runs two XPath queries with the prefixes bound by CreateNamespaceManager; the second is
        /// used only when the first finds no node.
        /// </summary>
        private static string ReadXmpSubject(PdfRasterizerDocument a)
        {
            if (a.Metadata == null)
            {

                return null;
            }
            ByteBuffer b =
                new ByteBuffer(
                    a.Metadata.Get());
            XmlDocument c =
                new XmlDocument();
            try
            {
                c.Load(b);
                XmlNamespaceManager d = 
                    CreateNamespaceManager(c);
                XmlNode e = c
                    .SelectSingleNode(
                        StringDecoder.Decode(-1513298275 ^ 601962760 ^ -2043845293), 
                        d);
                XmlNode i = c
                    .SelectSingleNode(
                        StringDecoder.Decode(unchecked(-(1320745315)) ^ -1320698409),
                        d);
                string o = e?.InnerText;
                // An empty InnerText is not null, so a first node that exists but is empty still
                // ends the fallback.
                if (o == null)
                {
                    o = i?.InnerText;
                }
                return o;
            }
            catch
            { }
            // Any failure loading or querying the XML is swallowed above and ends here as null,
            // the same result as having no metadata.
            return null;
        }

        /// <summary>
        /// Binds the prefixes that the prefixed XPath queries of the subject, author and title
        /// readers depend on; each call pairs a prefix with its namespace URI. The manager is built
        /// from the loaded document's NameTable, so a new one is made for each document.
        /// </summary>
        private static XmlNamespaceManager CreateNamespaceManager(
            XmlDocument a)
        {
            XmlNamespaceManager b = new XmlNamespaceManager(a.NameTable);
            b.AddNamespace(
                StringDecoder.Decode(-1487242284 ^ 1469678232 ^ -255638804), 
                StringDecoder.Decode(-790945585 ^ -790914199));
            b.AddNamespace(
                StringDecoder.Decode(-298963381 ^ -298936947), 
                StringDecoder.Decode(unchecked(-1176597672 + 2093091702) ^ 916466974));
            b.AddNamespace(
                StringDecoder.Decode(-529280008 >> 3 ^ -66131775), 
                StringDecoder.Decode(1157166338 ^ -2126018269 ^ -977289205));
            b.AddNamespace(
                StringDecoder.Decode(926334038 ^ 926285872),
                StringDecoder.Decode(unchecked(-2111034804 + -204115665) ^ 1979787019));
            b.AddNamespace(
                StringDecoder.Decode(unchecked(1003652708 + 373588875) ^ 1377285443),
                StringDecoder.Decode(-790945585 ^ -790913931));
            b.AddNamespace(
                StringDecoder.Decode(unchecked(-1140065494 - -915042184) ^ -224995762),
                StringDecoder.Decode(-877426638 ^ -877447882));

            return b;
        }

        /// <summary>
        /// Collects the inner text of every node one XPath matches and joins them with a separator
        /// into one value. If metadata is present but no node matches, the join gives an empty
        /// string, not null, so SelectValue returns it instead of falling back to the Info author.
        /// </summary>
        private static string ReadXmpAuthors(
            PdfRasterizerDocument a)
        {
            if (a.Metadata == null)
            {

                return null;
            }
            ByteBuffer b =
                new ByteBuffer(
                    a.Metadata.Get());

            XmlDocument c =
                new XmlDocument();
            try
            {
                c.Load(b);
                XmlNamespaceManager d =
                    CreateNamespaceManager(c);
                XmlNodeList e = c
                    .SelectNodes(
                        StringDecoder.Decode(-400038588 ^ -400074740), 
                        d);
                List<string> i = new List<string>();
                foreach (XmlNode o in e)
                {
                    i.Add(
                        o.InnerText);
                }

                return string.Join(
                    StringDecoder.Decode(unchecked(1003652708 + 373588875) ^ 1377286175),
                    i);
            }
            catch
            { }
            return null;
        }

        private static DateTimeOffset? ReadXmpModificationDate(
            PdfRasterizerDocument a)
        {
            return ReadXmpDate(
                a, 
                StringDecoder.Decode(1680542374 ^ 1680586544));
        }

        private static DateTimeOffset? ReadXmpDate(
            PdfRasterizerDocument a,
            string b)
        {
            string c = ReadXmpValue(a, b);
            // The invariant culture makes parsing independent of regional settings; with
            // DateTimeStyles.None, a date with no offset is read as local time.
            if (!string.IsNullOrEmpty(c) && DateTimeOffset.TryParse(c, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset d))
            {
                // A date string that cannot be parsed gives null, as a missing one does.
                return d;
            }
            return null;
        }

        /// <summary>
        /// Loads the XMP stream and returns the inner text of the first node that XPath b selects,
        /// or null if none. No namespace manager is passed, so b can use only unprefixed names; a
        /// prefixed expression throws, which is caught below and gives null.
        /// </summary>
        private static string ReadXmpValue(
            PdfRasterizerDocument a,
            string b)
        {
            if (a.Metadata == null)
            {

                return null;
            }
            ByteBuffer c =
                new ByteBuffer(
                    a.Metadata.Get());

            XmlDocument d = 
                new XmlDocument();
            try
            {
                d.Load(c);
                XmlNodeList e = d
                    .SelectNodes(
                        b);
                if (e.Count > 0)
                {
                    return e[0]
                        .InnerText;
                }
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Uses the same two-query fallback as ReadXmpSubject, but the Metadata null check wraps
        /// the work instead of returning early.
        /// </summary>
        private static string ReadXmpTitle(
            PdfRasterizerDocument a)
        {
            if (a.Metadata != null)
            {
                ByteBuffer b =
                    new ByteBuffer(
                        a.Metadata.Get());
                XmlDocument c =
                    new XmlDocument();
                try
                {
                    c.Load(b);
                    XmlNamespaceManager d = 
                        CreateNamespaceManager(c);
                    XmlNode e = c
                        .SelectSingleNode(
                            StringDecoder.Decode(-588961820 ^ -259396797 ^ 745304337), 
                            d);

                    XmlNode i = c
                        .SelectSingleNode(
                            StringDecoder.Decode(unchecked(-(-487519558)) ^ 487476072), 
                            d);
                    string o = e?.InnerText;
                    if (o == null)
                    {
                        o = i?.InnerText;
                    }
                    return o;
                }
                catch (Exception)
                {

                }
            }
            return null;
        }

        public DocumentInfoReader()
        {
            guidLength = 16;
        }
    }
}
