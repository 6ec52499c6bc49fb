/*
 * Finds and parses PDF cross-reference data from a seekable stream and builds a chain of
 * XrefSection objects, each holding linked subsections with one entry per object. Callers first
 * use ReadObjectHeaderNumbers, which records headerOffset, the number of bytes ahead of the
 * header. Every file offset later read from tables, trailers and streams is shifted by that
 * amount. ReadCrossReferenceTable then locates the last startxref offset, hands the data found
 * there to either the keyword-based table parser or the stream parser, and follows Prev links to
 * older sections recursively. visitedSections is shared across that recursion and stops any Prev
 * offset from being read twice, so a cyclic chain ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Caching2;
using App.Errors;
using Buffers;
using CacheProviding;
using EntryBases;
using Pages;
using Pdf.Utilities;
using PageLocators;
using Serialization.Decoding;
using StreamEntries;
using Trailers;
using XrefSections;
using XrefSubsections;

namespace PdfXrefReading {
    /// <summary>
    /// Relies on the StreamDecoder base for NextToken, ReadTypedObject, ReadMap and BaseStream.
    /// Every reader method here moves BaseStream.Position freely, and only ReadCrossReferenceTable
    /// puts it back.
    /// </summary>
    internal class XrefTableReader : StreamDecoder {
        /// <summary>
        /// The markers are int arrays so each element can be compared directly with a byte read
        /// from the stream.
        /// </summary>
        private static readonly int[] HeaderMarker;
        private static readonly int[] ReversedStartXrefMarker;
        /// <summary>
        /// Count of bytes before the header marker. It stays 0 until ReadObjectHeaderNumbers
        /// succeeds, and it is added to file offsets throughout, so that method must run before the
        /// cross-reference readers if the file has leading bytes.
        /// </summary>
        private int headerOffset;
        /// <summary>
        /// Offsets of sections already read during one ReadCrossReferenceTable call. A Prev link is
        /// followed only when Add returns true, which is what breaks self-referencing or cyclic
        /// Prev chains.
        /// </summary>
        private readonly HashSet<long> visitedSections = new HashSet<long>();

        /// <summary>
        /// The header marker is "%PDF-"; the end marker is "startxref" spelled backwards, because
        /// the file is searched from its end.
        /// </summary>
        static XrefTableReader() {
            HeaderMarker = new int[] { '%', 'P', 'D', 'F', '-' };
            ReversedStartXrefMarker = new int[] { 'f', 'e', 'r', 'x', 't', 'r', 'a', 't', 's' };
        }

        public XrefTableReader(ICacheProvider cacheProvider, Stream stream) : base(stream) {
            // Runs before the cache provider is stored, so it happens at the start of every
            // construction.
            Runtime.StartupController.Initialize();
            ReferenceTable = cacheProvider;
        }

        /// <summary>
        /// Reads up to 1024 bytes from the current stream position, not from position 0, and leaves
        /// the position after that block. It then matches HeaderMarker byte by byte; any mismatch
        /// resets the match. The two returned numbers are the single characters found one and three
        /// bytes after the marker.
        /// </summary>
        public (int, int) ReadObjectHeaderNumbers() {
            var flag =
                BaseStream.Length >=
                1024L
                    ? 1024
                    : (int)BaseStream.Length;
            var numArray = new byte[flag];
            BaseStream.Read(numArray, 0, flag);
            var index = 0;
            for (int i = 0; i < flag; i++) {
                if (numArray[i] == HeaderMarker[index]) {
                    index++;
                    if (index == HeaderMarker.Length) {
                        index = 0;
                        char d;
                        // The length check keeps i + 3 inside the buffer. The byte at i + 2 is
                        // never inspected. For "%PDF-1.7", i is 4, so '1' and '7' are parsed and
                        // the result is (1, 7).
                        if (numArray.Length > i + 3 &&
                            int.TryParse((d =
                                         (char)numArray[i + 1]).ToString(), out var result1) &&
                            int.TryParse((d = (char)numArray[i + 3]).ToString(), out var
                                             result2)) {
                            // Gives the index where the marker starts. For three junk bytes before
                            // "%PDF-", i is 7 and headerOffset becomes 7 - 5 + 1 = 3.
                            headerOffset =
                                i - HeaderMarker.Length + 1;
                            return (result1, result2);
                        }
                    }
                } else {
                    index = 0;
                }
            }
            // Thrown when the block holds no marker followed by two parsable digits, for example
            // when the stream is shorter than the header.
            throw new PageException(
                ResourceKeyProvider.StringLookup.GetMessage(
                    unchecked(-(1902922417)) ^ -1902993639));
        }

        /// <summary>
        /// Saves the caller's position and restores it at the end, so the reader can be called
        /// without disturbing other parsing that shares BaseStream.
        /// </summary>
        public XrefSection ReadCrossReferenceTable() {
            var position = BaseStream.Position;
            int xrefOffset = FindXrefOffset();
            // Clearing first lets repeated calls each walk the whole Prev chain. The starting
            // offset is recorded so that a Prev pointing back at it is ignored.
            visitedSections.Clear();
            visitedSections.Add(xrefOffset);
            BaseStream.Position = xrefOffset;
            XrefSection section = ReadXrefSection();
            BaseStream.Position = position;
            return section;
        }

        /// <summary>
        /// Searches only the last 1024 bytes, or the whole file when it is shorter, for the final
        /// startxref keyword. It returns the integer that follows the keyword, shifted by
        /// headerOffset.
        /// </summary>
        private int FindXrefOffset() {
            var num1 =
                BaseStream.Length - 1024L > 0L
                    ?
                    BaseStream.Length - 1024L
                    :
                    0L;
            long length = BaseStream.Length;
            var numArray = new byte[length - num1];
            BaseStream.Position = num1;
            BaseStream.Read(numArray, 0, numArray.Length);
            var num2 = 0;
            // Walking backwards with the reversed marker finds the occurrence nearest the end of
            // the file. The first byte matched is the keyword's last letter, and i ends on its
            // first letter.
            for (int i = numArray.Length - ReversedStartXrefMarker.Length; i >= 0; i--) {
                if (numArray[i] == ReversedStartXrefMarker[num2]) {
                    num2++;
                    if (num2 == ReversedStartXrefMarker.Length) {
                        // Steps past the nine keyword bytes plus one more byte. For a 5000-byte
                        // file, num1 is 3976; with the keyword starting at i = 1000, the position
                        // becomes 3976 + 1000 + 1 + 9 = 4986.
                        BaseStream.Position = num1 + i + 1 +
                                              ReversedStartXrefMarker.Length;
                        TypeValuePair token = NextToken();
                        if (token.Type != TypeValuePair.PairKind.Integer)
                            throw new PageException(
                                string.Format(
                                    ResourceKeyProvider.StringLookup.GetMessage(
                                        ~358974012 ^ -358918329), BaseStream.Position));
                        // The stored startxref value counts from the header, so headerOffset turns
                        // it into a real stream position.
                        return (int)token.GetValue() + headerOffset;
                    }
                } else
                    num2 = 0;
            }
            throw new PageException(
                string.Format(
                    ResourceKeyProvider.StringLookup.GetMessage(
                        -144739191 << 6 ^ -673445562), BaseStream.Position));
        }

        /// <summary>
        /// Looks at one token to decide the format. A matching keyword means a classic table
        /// follows the keyword. An integer is the object number of an indirect stream object.
        /// </summary>
        private XrefSection ReadXrefSection() {
            var position = BaseStream.Position;
            TypeValuePair token = NextToken();
            string expected =
                ResourceKeyProvider.StringLookup.GetMessage(
                    253858594 ^ -2024833641 ^ -2005940777);
            if (token.Type ==
                TypeValuePair.PairKind.Keyword) {
                if (string.Equals((string)token.GetValue(),
                                  expected, StringComparison.Ordinal))
                    return ReadXrefTable();
            } else if (token.Type ==
                       TypeValuePair.PairKind.Integer) {
                // Rewinds so that ReadTypedObject sees the whole object header, including the
                // integer just consumed.
                BaseStream.Position = position;
                return ReadXrefStream(false);
            }

            string
                message = ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^
                    1374741326);
            throw new PageException(message + BaseStream.Position);
        }

        /// <summary>
        /// Keeps reading subsections while the next token is an integer, then requires the
        /// terminating keyword and reads the trailer dictionary. The trailer supplies the optional
        /// XRefStm and Prev offsets.
        /// </summary>
        private XrefSection ReadXrefTable() {
            XrefSection section =
                new XrefSection();
            XrefSubsection previous = null;
            TypeValuePair token;
            for (token = NextToken();
                 token.Type ==
                 TypeValuePair.PairKind.Integer
                 ;
                 token = NextToken()) {
                // The integer token is the subsection's first object number, passed on so
                // ReadSubsection does not need to re-read it. Subsections are linked in file
                // order, and the section keeps the head.
                XrefSubsection subsection = ReadSubsection(token);
                if (section.GetSubsection() == null)
                    section.SetSubsection(subsection);
                if (previous != null)
                    previous.Next = subsection;
                previous = subsection;
            }

            // The loop ends on the first non-integer token. Anything other than the expected
            // keyword there is an error carrying the current position.
            if (token.Type !=
                TypeValuePair.PairKind.Keyword ||
                token.Type ==
                TypeValuePair.PairKind.Keyword &&
                (string)token.GetValue() !=
                ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^
                    -682448734))
            {
                string
                    message = ResourceKeyProvider.StringLookup.GetMessage(
                        -1859469589 << 5 ^ 626456254);
                throw new PageException(message + BaseStream.Position);
            }

            ObjectTree.TreeNode trailer =
                ReadTrailerDictionary();
            section.SetRecord(trailer);
            // A table may point at an extra cross-reference stream. It is read with
            // isReferencedStream set to true, so its own Prev is not followed, and its offset is
            // not recorded in visitedSections.
            if (trailer.GetChild(
                CacheKey.XRefStm) != null)
            {
                BaseStream.Position =
                    trailer.GetInteger(
                            CacheKey.XRefStm)
                        .GetIntValue() + headerOffset;
                section.XRefStm = ReadXrefStream(true);
            }

            if (trailer.GetChild(
                CacheKey.Prev) != null)
            {
                long prevOffset =
                    trailer.GetInteger(
                            CacheKey.Prev)
                        .GetIntValue() + headerOffset;
                // Prev is followed recursively through ReadXrefSection, so an older section may
                // use either format.
                if (visitedSections.Add(prevOffset)) {
                    BaseStream.Position = prevOffset;
                    section.Prev = ReadXrefSection();
                }
            }

            return section;
        }

        /// <summary>
        /// Parses a cross-reference stream into a Trailer section. It checks the dictionary's Type,
        /// Size and W entries, then decodes fixed-width binary records grouped by the Index ranges.
        /// isReferencedStream suppresses following Prev when this stream was reached through a
        /// table's XRefStm.
        /// </summary>
        private XrefSection ReadXrefStream(bool isReferencedStream) {
            Tree.Core.TreeNode streamObject = ReadTypedObject();
            if (!streamObject.IsKeyed()) {
                string message =
                    ResourceKeyProvider.StringLookup.GetMessage(
                        -334706618 ^ -334633880);
                throw new Exception(message + BaseStream.Position);
            }

            PdfEncodedStreams.PdfEncodedStream stream =
                streamObject.AsKeyed();
            // The dictionary is resolved before its Type, Size, W and Index entries are read.
            stream.GetStreamDictionary().Resolve();
            ObjectTree.TreeNode dictionary =
                stream.GetStreamDictionary();
            if (dictionary.GetChild(
                    CacheKey.Type)
                .AsIndexed().Symbol != CacheKey.XRef)
                throw new
                    Exception(string.Concat(
                                  new string[] {
                                      ResourceKeyProvider.StringLookup.GetMessage(
                                          -1515396042 ^ -1515434502),
                                      CacheKey.Type.Name,
                                      ResourceKeyProvider.StringLookup.GetMessage(
                                          unchecked(-714990286 + 2100243715) ^
                                          1385195075),
                                      CacheKey.XRef.Name,
                                      ResourceKeyProvider.StringLookup.GetMessage(
                                          -1299182049 ^ -1299142701)
                                  }));

            Tree.Core.TreeNode size =
                dictionary.GetChild(
                    CacheKey.Size);
            if (!size.IsInteger())
                throw new Exception(
                    string.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(
                            -2103121832 ^ -2103164524),
                        CacheKey.Size.Name,
                        ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^
                            -230929298)));

            Tree.Core.TreeNode widths =
                dictionary.GetChild(
                    CacheKey.W);
            if (!widths.IsList())
                throw new Exception(
                    string.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(
                            -1114473912 ^ -1114451068),
                        CacheKey.W.Name,
                        ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^
                            -1102391974)));

            var widthList =
                (NodeModel.SequenceNode)widths;
            // W must hold exactly three widths: the type field, then two data fields. Each width
            // is a byte count.
            if (widthList.Count != 3)
                throw new Exception(
                    string.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(
                            -1299182049 ^ -1299111199),
                        CacheKey.W.Name,
                        ResourceKeyProvider.StringLookup.GetMessage(
                            unchecked(-714990286 + 2100243715) ^ 1385195301)));

            int[] numArray = new int[3] {
                widthList.GetIntegerChild(0)
                .GetIntValue(),
                widthList.GetIntegerChild(1)
                .GetIntValue(),
                widthList.GetIntegerChild(2)
                .GetIntValue()
            };
            // Yields a flat list of (first object number, count) pairs.
            int[] numArray1 =
                GetIndexRanges(dictionary);
            var buffer =
                new ByteBuffer(
                    stream.GetDecodedData());
            // Records are read from the start of the decoded data, in order, across all ranges.
            buffer.Seek(0L, SeekOrigin.Begin);
            var trailer =
                new Trailer();
            XrefSubsection previous = null;
            // Consumes the pairs two at a time, and a trailing unpaired value is ignored. Index [0
            // 5 10 2] produces a subsection for objects 0 to 4 with five records, then one for
            // objects 10 and 11 with two.
            for (int index = 0; index < numArray1.Length - 1; index += 2) {
                var num1 = (uint)numArray1[index];
                var subsection = new XrefSubsection(num1);
                for (var index1 = 0; index1 < numArray1[index + 1]; index1++) {
                    // With a zero type width, every record counts as type 1.
                    int num4 = ReadField(buffer, numArray[0], 1);
                    EntryBase entry = null;
                    switch (num4) {
                    // Type 0 records use -1 for any missing field. Their second field is shifted
                    // by headerOffset.
                    case 0:
                        entry =
                            new PlaceholderPage(
                                ReadField(buffer, numArray[1], -1) +
                                headerOffset,
                                ReadField(buffer, numArray[2], -1));
                        break;
                    // Type 1 records treat the second field as a file offset shifted by
                    // headerOffset. A missing third field defaults to 0.
                    case 1:
                        entry =
                            new StreamEntry(
                                ReadField(buffer, numArray[1], -1) +
                                headerOffset,
                                ReadField(buffer, numArray[2], 0));
                        break;
                    // Type 2 fields are not shifted by headerOffset, because they are not file
                    // offsets. A missing second field defaults to -1 and a missing third to 0.
                    case 2:
                        entry =
                            new PageLocator(
                                ReadField(buffer, numArray[1], -1),
                                ReadField(buffer, numArray[2], 0));
                        break;
                    default:
                        throw new Exception(
                            ResourceKeyProvider.StringLookup.GetMessage(
                                -2069951267 << 6 ^ 667032070));
                    }

                    // Each entry keeps a reference to this reader.
                    entry.SetDictionary(this);
                    subsection.AddEntry(
                        entry
                        );
                }

                // Subsections are linked in the same way as in ReadXrefTable, with the first one
                // kept as the head.
                if (trailer.GetSubsection() == null)
                    trailer.SetSubsection(subsection);
                if (previous != null)
                    previous.Next = subsection;
                previous = subsection;
            }

            trailer.SetRoot(stream);
            // Prev is followed only for streams reached from startxref or from another stream's
            // Prev, only when it is an integer, and only when its offset has not been visited.
            if (!isReferencedStream &&
                dictionary.GetChild(CacheKey.Prev) != null &&
                dictionary.GetChild(CacheKey.Prev).IsInteger())
            {
                long prevOffset =
                    dictionary.GetInteger(
                            CacheKey.Prev)
                        .GetIntValue() + headerOffset;
                if (visitedSections.Add(prevOffset)) {
                    BaseStream.Position = prevOffset;
                    trailer.Prev = ReadXrefStream(false);
                }
            }

            return trailer;
        }

        /// <summary>
        /// Reads a big-endian unsigned field of the given byte width from the decoded data. Width 0
        /// returns defaultValue without consuming bytes. Bytes 0x01 0x2C with width 2 give 0x012C =
        /// 300.
        /// </summary>
        private static int ReadField(Stream stream, int width, int defaultValue) {
            if (width == 0)
                return defaultValue;
            var num = 0;
            for (var index = 0; index < width; index++) {
                num <<= 8;
                num += stream.ReadByte();
            }

            return num;
        }

        /// <summary>
        /// Returns the Index array as ints. When Index is absent it returns [0, Size], covering
        /// objects 0 to Size - 1. A present Index that is not a list, or that holds a non-integer,
        /// raises an exception.
        /// </summary>
        private static int[] GetIndexRanges(
            ObjectTree.TreeNode dictionary) {
            Tree.Core.TreeNode indexNode =
                dictionary.GetChild(
                    CacheKey.Index);
            if (indexNode != null &&
                !indexNode.IsList())
            {
                throw new Exception(
                    string.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(
                            -1049602413 ^ -1049559201),
                        CacheKey.Index.Name,
                        ResourceKeyProvider.StringLookup.GetMessage(
                            1587827983 ^ 1587902601)));
            }

            if (indexNode == null)
                return new int[2] {
                    0, dictionary
                        .GetInteger(
                            CacheKey.Size)
                    .GetIntValue()
                };
            if (indexNode.IsList()) {
                NodeModel.SequenceNode list =
                    indexNode.AsList();
                int[] numArray = new int[list.Count];
                for (var index = 0; index < list.Count;
                     ++index) {
                    Tree.Core.TreeNode item =
                        list.GetChild(index);
                    if (item.IsInteger())
                        numArray[index] =
                            item.AsInteger()
                        .GetIntValue();
                    else
                        throw new Exception(
                            string.Concat(
                                ResourceKeyProvider.StringLookup.GetMessage(
                                    ~-1701551257 ^ 1701490996),
                                CacheKey.Index.Name,
                                ResourceKeyProvider.StringLookup.GetMessage(
                                    -1299182049 ^ -1299142701)));
                }

                return numArray;
            }

            throw new
                Exception(
                    string.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(
                            -195619629 ^ 1436401930 ^ -1580565483),
                        CacheKey.Index.Name,
                        ResourceKeyProvider.StringLookup.GetMessage(
                            unchecked(471406048 + -275397487) ^ 196081655)));
        }

        /// <summary>
        /// The first object number comes from the token already read by the caller. The next
        /// integer is the entry count. Each entry is then three tokens: an offset, a generation and
        /// a keyword that selects the entry kind.
        /// </summary>
        private XrefSubsection ReadSubsection(TypeValuePair token) {
            var num1 = (uint)(int)token.GetValue();
            token = NextToken();
            int count;
            XrefSubsection subsection;
            if (token.Type != TypeValuePair.PairKind.Integer) {
                string message = ResourceKeyProvider.StringLookup.GetMessage(
                        -751518312 ^ -371811986 ^ 987957550);
                throw new
                    Exception(
                        string.Concat(message, BaseStream.Position.ToString(),
                            ResourceKeyProvider.StringLookup
                                .GetMessage(
                                    -1426193205 ^
                                    -1426186457)));
            }

            count = (int)token.GetValue();
            subsection =
                new XrefSubsection(num1);
            // The bound is widened to long so that start plus count cannot wrap around uint. Start
            // 10 and count 3 read objects 10, 11 and 12. The loop variable only counts entries,
            // because the subsection already knows its first number.
            for (uint objectNumber = num1;
                 objectNumber < (long)num1 + count; ++objectNumber) {
                token = NextToken();
                if (token.Type != TypeValuePair.PairKind.Integer) {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(
                            -942206744 ^ -942260944);
                    throw new
                        Exception(
                            string.Concat(message, BaseStream.Position.ToString(),
                                ResourceKeyProvider.StringLookup.GetMessage(
                                        253858594 ^ -2024833641 ^ -2005994151)));
                }

                int offset = (int)token.GetValue();
                token = NextToken();
                if (token.Type != TypeValuePair.PairKind.Integer) {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(
                            -1383189143 ^ -1383130959);
                    throw new
                        Exception(
                            string.Concat(message, BaseStream.Position.ToString(),
                                ResourceKeyProvider.StringLookup.GetMessage(
                                        unchecked(-1178809943 + -16790470) ^
                                        -1195602417)));
                }

                int generation = (int)token.GetValue();
                token = NextToken();
                if (token.Type != TypeValuePair.PairKind.Keyword) {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(
                            -775402020 >> 3 ^ -96983109);
                    throw new
                        Exception(
                            string.Concat(message, BaseStream.Position.ToString(),
                                ResourceKeyProvider.StringLookup.GetMessage(
                                        693332092 ^ 693334928)));
                }

                string s = (string)token.GetValue();
                EntryBase entry;
                // The keyword is compared with two looked-up strings. The first yields a
                // StreamEntry and the second a PlaceholderPage, both with the offset shifted by
                // headerOffset. Any other keyword is an error.
                if (s == ResourceKeyProvider.StringLookup.GetMessage(
                             2039380640 >> 4 ^ 127519108)) {
                    entry =
                        new
                            StreamEntry(
                                offset + headerOffset,
                                generation);
                } else if (s == ResourceKeyProvider.StringLookup.GetMessage(
                               1410695589 ^ 1410641809)) {
                    entry =
                        new
                            PlaceholderPage(
                                offset + headerOffset,
                                generation);
                } else {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(
                            1064995256 ^ 1065068472);
                    throw new
                        Exception(
                            string.Concat(message, BaseStream.Position.ToString(),
                                ResourceKeyProvider.StringLookup.GetMessage(
                                        -121138903 ^ -121140539)));
                }

                // Each entry keeps a reference to this reader, as in the stream parser.
                entry.SetDictionary(this);
                subsection.AddEntry(
                    entry
                    );
            }

            return subsection;
        }

        /// <summary>
        /// Reads the trailer as a map through the base decoder, passing zero for both numeric
        /// arguments.
        /// </summary>
        private ObjectTree.TreeNode ReadTrailerDictionary() {
            ObjectTree.TreeNode dictionary =
                ReadMap(true, 0U, 0U);
            return dictionary;
        }
    }
}
