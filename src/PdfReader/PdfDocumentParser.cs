/*
 * Locates and reads a PDF cross-reference chain. FindXrefOffset scans the last 1024 bytes backward
 * for a marker and reads the integer after it, and ReadXrefAtPosition then picks between a classic
 * xref table and a cross-reference stream by the first token there. Tables are parsed as
 * subsection headers followed by offset/generation/keyword triples, then a trailer dictionary
 * whose XRefStm and Prev entries pull in further sections. Streams are decoded field by field
 * using their /W widths and /Index ranges. Sections reached through Prev are linked into a chain,
 * and visitedSections makes any offset reached twice throw instead of looping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PdfReader
{
    /// <summary>
    /// Builds on ObjectParser, whose stream, ReadToken, ReadObject and ReadDictionary members do
    /// the low-level reading; each entry parsed here gets this parser as its owner through
    /// SetOwner.
    /// </summary>
    class PdfDocumentParser : ObjectParser
    {
        /// <summary>
        /// Byte values that ReadStartXrefOffset matches in forward order against the start of the
        /// data.
        /// </summary>
        private static readonly int[] leadingMarker;
        /// <summary>
        /// Byte values that FindXrefOffset compares in reverse order, because it walks its buffer
        /// from the end toward the start.
        /// </summary>
        private static readonly int[] trailingMarker;

        /// <summary>
        /// Offsets of sections already entered through SeekToSection; ReadXrefSection clears it, so
        /// the cycle check covers one whole chain per call.
        /// </summary>
        private readonly HashSet<long> visitedSections = new HashSet<long>();

        public PdfDocumentParser(PdfReaderContext context, Stream input)
            : base(input)
        {
            Initialize(context);
        }

        /// <summary>
        /// Reads up to 1024 bytes from the current position without seeking first, and returns a
        /// fixed text plus the one byte that follows the first full leadingMarker match, converted
        /// to a char.
        /// </summary>
        public string ReadStartXrefOffset()
        {
            int length = (int)Math.Min((long)stream.Length, 1024L);
            byte[] buffer = new byte[length];
            stream.Read(buffer, 0, length);
            int matched = 0;
            for (int i = 0; i < length; i++)
            {
                // On a mismatch, matched drops back to zero and the scan continues with the next
                // byte.
                if ((int)buffer[i] == leadingMarker[matched])
                {
                    matched++;
                    if (matched == leadingMarker.Length)
                    {
                        // The marker must not end the buffer, because the byte after it is part of
                        // the result.
                        if (buffer.Length > i + 1)
                        {
                            return "\nstartxref\n" + (char)buffer[i + 1];
                        }
                        throw new PdfParseException("Can't determine startxref");
                    }
                }
                else
                {
                    matched = 0;
                }
            }
            throw new PdfParseException("Can't determine startxref");
        }

        /// <summary>
        /// Saves and restores the caller's stream position, so reading the whole chain leaves the
        /// parser where it was.
        /// </summary>
        public PdfXrefSection ReadXrefSection()
        {
            long position = stream.Position;
            // Clearing here lets the same parser read the chain again without the earlier visit
            // making the first offset look repeated.
            visitedSections.Clear();
            SeekToSection(FindXrefOffset());
            PdfXrefSection result = ReadXrefAtPosition();
            stream.Seek(position, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Takes at most the final 1024 bytes, so a file of 300 bytes is read from offset 0 and a
        /// 5000-byte file from offset 3976.
        /// </summary>
        private int FindXrefOffset()
        {
            long start = Math.Max((long)stream.Length - 1024L, 0L);
            long length = stream.Length;
            byte[] buffer = new byte[length - start];
            stream.Seek(start, SeekOrigin.Begin);
            stream.Read(buffer, 0, buffer.Length);
            int matched = 0;
            // Walks backward while trailingMarker advances forward, so a match holds the marker's
            // bytes in reverse, and j ends at the lowest index of the match.
            for (int j = buffer.Length - trailingMarker.Length; j >= 0; j--)
            {
                if ((int)buffer[j] == trailingMarker[matched])
                {
                    matched++;
                    if (matched == trailingMarker.Length)
                    {
                        // Skips the marker plus one more byte, so the next token must be the
                        // integer offset of the newest section.
                        stream.Seek(start + j + 1 + trailingMarker.Length, SeekOrigin.Begin);
                        ParsedToken token = ReadToken();
                        if (token.Type != ParsedToken.PdfTokenType.Integer)
                        {
                            throw new PdfParseException("Expected startxref position at " + stream.Position);
                        }
                        return (int)token.GetValue();
                    }
                }
                else
                {
                    matched = 0;
                }
            }
            throw new PdfParseException("Expected %%EOF before " + stream.Position);
        }

        private void SeekToSection(long offset)
        {
            // HashSet.Add returns false for an offset already present, which stops a Prev chain
            // that points back into itself.
            if (!visitedSections.Add(offset))
            {
                throw new PdfParseException("Cross reference section at " + offset + " is referenced more than once");
            }
            stream.Seek(offset, SeekOrigin.Begin);
        }

        /// <summary>
        /// Remembers where the section starts, because a stream section has to be re-read from its
        /// first token as a whole indirect object.
        /// </summary>
        private PdfXrefSection ReadXrefAtPosition()
        {
            long position = stream.Position;
            ParsedToken token = ReadToken();
            // Any command other than xref falls through to the exception at the end.
            if (token.Type == ParsedToken.PdfTokenType.Command)
            {
                if (((string)token.GetValue()).Equals("xref", StringComparison.Ordinal))
                {
                    return ReadXrefTable();
                }
            }
            else if (token.Type == ParsedToken.PdfTokenType.Integer)
            {
                // An integer here is taken as the object number of an indirect object, so the
                // position is rewound and ReadObject reads the header and the stream together.
                stream.Seek(position, SeekOrigin.Begin);
                return ReadXrefStream(isHybridStream: false);
            }
            throw new PdfParseException("Got unexpected token at " + stream.Position);
        }

        private PdfXrefSection ReadXrefTable()
        {
            PdfXrefSection result = new PdfXrefSection();
            PdfXrefEntry previous = null;
            // Tokens are read until one is not an integer; each integer starts a subsection header
            // and must be followed by a count.
            ParsedToken token = AdvanceFirst();
            for (; token.Type == ParsedToken.PdfTokenType.Integer; token = ReadToken())
            {
                PdfXrefEntry subsection = ReadXrefSubsection(token);
                // The first subsection read becomes the head, and each later one is chained to the
                // one before it through Next.
                if (result.GetFirstSubsection() == null)
                {
                    result.SetFirstSubsection(subsection);
                }
                if (previous != null)
                {
                    previous.Next = subsection;
                }
                previous = subsection;
            }
            // The token that ends the subsection loop must be the trailer command; anything else,
            // such as end of input, throws.
            if (token.Type != ParsedToken.PdfTokenType.Command || (string)token.GetValue() != "trailer")
            {
                throw new PdfParseException("Expected trailer at " + stream.Position);
            }
            Symbols.FontResource trailer = ReadTrailerDictionary();
            result.SetTrailer(trailer);
            PdfXrefSection current = result;
            // XRefStm is entered with a plain Seek, not through SeekToSection, so its offset is
            // not added to visitedSections.
            if (trailer.Find(Syntax.CMapSymbolKind.XRefStm) != null)
            {
                stream.Seek(trailer.Get(Syntax.CMapSymbolKind.XRefStm).ToInt32(), SeekOrigin.Begin);
                // Passing true makes ReadXrefStream ignore any Prev in that stream, so the chain
                // continues only through this trailer's Prev.
                current.XRefStm = ReadXrefStream(isHybridStream: true);
            }
            if (trailer.Find(Syntax.CMapSymbolKind.Prev) != null)
            {
                SeekToSection(trailer.Get(Syntax.CMapSymbolKind.Prev).ToInt32());
                // Recurses into the older section, so each call adds one more link to the Prev
                // chain.
                current.Prev = ReadXrefAtPosition();
            }
            return result;
        }

        /// <summary>
        /// Reads the first token after the xref keyword, which starts the loop over subsection
        /// headers.
        /// </summary>
        private ParsedToken AdvanceFirst()
        {
            return ReadToken();
        }

        private PdfXrefSection ReadXrefStream(bool isHybridStream)
        {
            ParsedValue streamObject = ReadObject();
            if (!streamObject.IsStream())
            {
                throw new Exception("Cross reference stream doesn't start at " + stream.Position);
            }
            IPageSource source = streamObject.AsStream();
            // References in the stream dictionary are resolved before Type, Size, W and Index are
            // checked.
            source.GetDictionary().ResolveReferences();
            Symbols.FontResource dictionary = source.GetDictionary();
            if (dictionary.Find(Syntax.CMapSymbolKind.Type).AsName().Symbol != Syntax.CMapSymbolKind.XRef)
            {
                throw new Exception("XRef for:/" + Syntax.CMapSymbolKind.Type.Name + " should be:/" + Syntax.CMapSymbolKind.XRef.Name + ".");
            }
            ParsedValue sizeValue = dictionary.Find(Syntax.CMapSymbolKind.Size);
            if (!sizeValue.IsInteger())
            {
                throw new Exception("Entry /" + Syntax.CMapSymbolKind.Size.Name + " should be of type int");
            }
            ParsedValue widthsValue = dictionary.Find(Syntax.CMapSymbolKind.W);
            if (!widthsValue.IsArray())
            {
                throw new Exception("Entry /" + Syntax.CMapSymbolKind.W.Name + " should be of type array");
            }
            Collections2.PdfArray widthsArray = widthsValue.AsArray();
            // Exactly three widths are required: the entry type field, then the two value fields.
            if (widthsArray.Count != 3)
            {
                throw new Exception("Entry /" + Syntax.CMapSymbolKind.W.Name + " should have three elements");
            }
            int[] widths = new int[3]
            {
                widthsArray.GetNumber(0).ToInt32(),
                widthsArray.GetNumber(1).ToInt32(),
                widthsArray.GetNumber(2).ToInt32()
            };
            int[] ranges = GetSubsectionRanges(dictionary);
            ByteBuffer data = new ByteBuffer(source.GetData());
            data.Seek(0L, SeekOrigin.Begin);
            ResourceWrappers.ResourceWrapper section = new ResourceWrappers.ResourceWrapper();
            PdfXrefEntry previous = null;
            for (int index = 0; index < ranges.Length - 1; index += 2)
            {
                uint startNr = (uint)ranges[index];
                // One entry's byte length; with /W [1 2 1] it is 4.
                long entrySize = (long)widths[0] + widths[1] + widths[2];
                // The count is widened to long before multiplying; with /W [1 2 1] and /Index [0
                // 5], 20 bytes must remain in the data.
                if ((long)ranges[index + 1] * entrySize > data.Length - data.Position)
                {
                    throw new Exception("Cross reference stream data is shorter than its /" + Syntax.CMapSymbolKind.Index.Name + " entries");
                }
                // Each entry in the subsection takes the next object number after startNr, in the
                // order entries are read.
                PdfXrefEntry subsection = new PdfXrefEntry(startNr);
                for (int j = 0; j < ranges[index + 1]; j++)
                {
                    // A type field of width 0 reads as 1, so such a stream produces only
                    // PdfCompressedEntry objects.
                    int entryType = ReadField(data, widths[0], 1);
                    PdfXrefOperation entry;
                    switch (entryType)
                    {
                        case 0:
                            // Absent value fields read as -1 here, except in the type 1 and type 2
                            // cases below, where the third field reads as 0.
                            entry = new PdfUncompressedEntry(ReadField(data, widths[1], -1), ReadField(data, widths[2], -1));
                            break;
                        case 1:
                            entry = new PdfCompressedEntry(ReadField(data, widths[1], -1), ReadField(data, widths[2], 0));
                            break;
                        case 2:
                            entry = new PdfFreeEntry(ReadField(data, widths[1], -1), ReadField(data, widths[2], 0));
                            break;
                        default:
                            throw new Exception("Unknown xref entry type");
                    }
                    entry.SetOwner(this);
                    subsection.Add(entry);
                }
                if (section.GetFirstSubsection() == null)
                {
                    section.SetFirstSubsection(subsection);
                }
                if (previous != null)
                {
                    previous.Next = subsection;
                }
                previous = subsection;
            }
            section.SetStream(source);
            // Prev is followed only when it is an integer and the stream was not reached through a
            // trailer's XRefStm.
            if (!isHybridStream && dictionary.Find(Syntax.CMapSymbolKind.Prev) != null && dictionary.Find(Syntax.CMapSymbolKind.Prev).IsInteger())
            {
                SeekToSection(dictionary.Get(Syntax.CMapSymbolKind.Prev).ToInt32());
                section.Prev = ReadXrefStream(isHybridStream: false);
            }
            return section;
        }

        /// <summary>
        /// Reads width bytes as one big-endian number: width 2 with bytes 0x01 0x2C gives 256 + 44
        /// = 300.
        /// </summary>
        private static int ReadField(Stream source, int width, int defaultValue)
        {
            if (width == 0)
            {
                return defaultValue;
            }
            int value = 0;
            for (int i = 0; i < width; i++)
            {
                value <<= 8;
                value += source.ReadByte();
            }
            return value;
        }

        /// <summary>
        /// Returns flat pairs of first object number and count; without /Index it is the single
        /// pair [0, Size].
        /// </summary>
        private static int[] GetSubsectionRanges(Symbols.FontResource dictionary)
        {
            ParsedValue indexValue = dictionary.Find(Syntax.CMapSymbolKind.Index);
            if (indexValue != null && !indexValue.IsArray())
            {
                throw new Exception("Entry /" + Syntax.CMapSymbolKind.Index.Name + " should be of type array");
            }
            if (indexValue == null)
            {
                return new int[2]
                {
                    0, dictionary.Get(Syntax.CMapSymbolKind.Size).ToInt32()
                };
            }
            if (indexValue.IsArray())
            {
                Collections2.PdfArray items = indexValue.AsArray();
                // Copies every item; an odd trailing number is kept here but skipped by the pair
                // loop in ReadXrefStream.
                int[] ranges = new int[items.Count];
                for (int i = 0; i < items.Count; i++)
                {
                    ParsedValue item = items.GetItem(i);
                    if (item.IsInteger())
                    {
                        ranges[i] = item.AsNumber().ToInt32();
                        continue;
                    }
                    throw new Exception("Entry /" + Syntax.CMapSymbolKind.Index.Name + " should contain only integers");
                }
                return ranges;
            }
            throw new Exception("Entry /" + Syntax.CMapSymbolKind.Index.Name + " should be an array");
        }

        /// <summary>
        /// Parses one table subsection: header "0 3" gives object numbers 0, 1 and 2, each read as
        /// offset, generation and an n or f keyword.
        /// </summary>
        private PdfXrefEntry ReadXrefSubsection(ParsedToken first)
        {
            // The caller has already checked that this token is an integer.
            uint startNr = (uint)(int)first.GetValue();
            first = ReadToken();
            if (first.Type != ParsedToken.PdfTokenType.Integer)
            {
                throw new Exception("Expected object count in xref table subsection header at " + stream.Position + ".");
            }
            int count = (int)first.GetValue();
            PdfXrefEntry subsection = new PdfXrefEntry(startNr);
            // uint plus int is evaluated as long in C#, so the loop bound does not wrap for large
            // start numbers.
            for (uint objectNr = startNr; objectNr < startNr + count; objectNr++)
            {
                first = ReadToken();
                if (first.Type != ParsedToken.PdfTokenType.Integer)
                {
                    throw new Exception("Expected entry offset in xref table subsection at " + stream.Position + ".");
                }
                int offset = (int)first.GetValue();
                first = ReadToken();
                if (first.Type != ParsedToken.PdfTokenType.Integer)
                {
                    throw new Exception("Expected generation number in xref table subsection at " + stream.Position + ".");
                }
                int generation = (int)first.GetValue();
                first = ReadToken();
                if (first.Type != ParsedToken.PdfTokenType.Command)
                {
                    throw new Exception("Expected entry type (f/n) in xref table subsection at " + stream.Position + ".");
                }
                string s = (string)first.GetValue();
                PdfXrefOperation entry;
                // An "n" keyword produces a PdfCompressedEntry and an "f" keyword a
                // PdfUncompressedEntry; any other keyword throws.
                if (s == "n")
                {
                    entry = new PdfCompressedEntry(offset, generation);
                }
                else if (s == "f")
                {
                    entry = new PdfUncompressedEntry(offset, generation);
                }
                else
                {
                    throw new Exception("Expected entry type (f/n) in xref table subsection at " + stream.Position + ".");
                }
                entry.SetOwner(this);
                subsection.Add(entry);
            }
            return subsection;
        }

        private Symbols.FontResource ReadTrailerDictionary()
        {
            // References in the trailer are resolved before it is returned, so the XRefStm and
            // Prev lookups in ReadXrefTable see resolved values.
            Symbols.FontResource dictionary = ReadDictionary(true, 0u, 0u);
            dictionary.ResolveReferences();
            return dictionary;
        }
    }
}
