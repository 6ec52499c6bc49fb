/*
 * Converts between raw byte strings, character codes, CIDs and Unicode text for one character map.
 * Codespace ranges, grouped by byte length, decide how a byte string splits into codes.
 * Code-to-CID range maps, also grouped by length, turn codes into CIDs and back, and one ordered
 * list of code-to-Unicode maps turns codes into text and back. The Add methods fill these three
 * stores; with nothing added, every lookup takes its fallback. Each Try method returns false on
 * any miss but still fills its out value with a fallback, and the composite methods chain two of
 * the single steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Codespaces;
using Primitives;
using PrefixedRanges;
using RangeMaps;

namespace CMapModel
{
    /// <summary>
    /// A CMap (character map) maps character codes to CIDs and to Unicode text.
    /// </summary>
    internal class CMap
    {
        /// <summary>
        /// Keyed by code length in bytes, so a code is only checked against ranges of its own
        /// length.
        /// </summary>
        private readonly Dictionary<int, List<Codespaces.CodespaceRange>> codespaceRanges;
        /// <summary>
        /// Code-to-CID maps keyed by the byte length of their start code; each list holds the most
        /// recently added map first.
        /// </summary>
        private readonly Dictionary<int, List<PrefixedRanges.PrefixedRangeMap>> singleByteMappings;
        /// <summary>
        /// Code-to-Unicode maps in one list, newest first, since lookups stop at the first map that
        /// matches.
        /// </summary>
        private readonly List<RangeMaps.ByteRangeMap> doubleByteMappings;
        private string cMapName;
        private int wmode;

        /// <summary>
        /// This constructs an empty CMap (character map).
        /// </summary>
        internal CMap()
        {
            codespaceRanges = new Dictionary<int, List<Codespaces.CodespaceRange>>();
            singleByteMappings = new Dictionary<int, List<PrefixedRanges.PrefixedRangeMap>>();
            doubleByteMappings = new List<RangeMaps.ByteRangeMap>();
        }

        public string Name
        {
            get { return cMapName; }
            internal set { cMapName = value; }
        }

        public int WritingMode
        {
            get { return wmode; }
            internal set { wmode = value; }
        }

        internal static uint ReadUInt32LittleEndian(byte[] a,
                                                    int i,
                                                    int c)
        {
            // Reads c bytes starting at index i, least significant first; for example bytes 0x01
            // 0x02 with c = 2 give 0x0201 = 513.
            var value = 0u;
            for (var j = 0; j < c; j++)
            {
                value += (uint)a[i + j] << j * 8;
            }
            return value;
        }

        /// <summary>
        /// This will perform a lookup into the codespace ranges.
        /// </summary>
        /// <returns>true if the code lies in a codespace range of its length</returns>
        private bool IsOriginalCode(Primitives.ByteNumber c)
        {
            // Only ranges whose length equals the code's byte count are searched, so a 1-byte 0x41
            // never matches a 2-byte range that spans 0x0041.
            if (codespaceRanges.ContainsKey(c.GetByteCount()))
            {
                foreach (var range in codespaceRanges[c.GetByteCount()])
                {
                    if (range.IsInRange(c))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool TryToCodes(Primitives.ByteNumber[] codes, out uint[] cids)
        {
            // Every element is filled even when some lookups fail, so the caller gets the fallback
            // values alongside a false result.
            cids = new uint[codes.Length];
            var success = true;
            for (var i = 0; i < codes.Length; ++i)
            {
                if (!TryToCode(codes[i], out cids[i]))
                {
                    success = false;
                }
            }
            return success;
        }

        public bool TryToCode(Primitives.ByteNumber code, out uint cid)
        {
            List<PrefixedRanges.PrefixedRangeMap> mappings;
            // A code outside the codespace is never mapped, even if some map would contain it.
            if (IsOriginalCode(code) && singleByteMappings.TryGetValue(code.GetByteCount(), out mappings))
            {
                foreach (var mapping in mappings)
                {
                    if (mapping.Contains(code))
                    {
                        // The first map containing the code decides the result; if its output
                        // mapping fails, later maps are not tried.
                        return mapping.TryMapToOutput(code, out cid);
                    }
                }
            }

            // Fallback: the code's own numeric value stands as the CID.
            cid = code.Decimal;
            return false;
        }

        public bool TryToSequences(uint[] cids, out Primitives.ByteNumber[] codes)
        {
            codes = new Primitives.ByteNumber[cids.Length];
            var success = true;
            for (var i = 0; i < cids.Length; ++i)
            {
                if (!TryToSequence(cids[i], out codes[i]))
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Given a CID, this method returns the corresponding code.
        /// </summary>
        /// <param name="cid">a CID</param>
        /// <returns>the code corresponding to the given CID</returns>
        public bool TryToSequence(uint cid,
                                  out Primitives.ByteNumber code)
        {
            // Searches maps of every code length and returns the first reverse match found.
            foreach (var mappingList in singleByteMappings.Values)
            {
                foreach (var mapping in mappingList)
                {
                    Primitives.ByteNumber val;
                    if (mapping.TryMapFromOutput(cid, out val))
                    {
                        code = val;
                        return true;
                    }
                }
            }
            // Fallback encodes the CID itself as a 2-byte number.
            code = new Primitives.ByteNumber(cid, 2);
            return false;
        }

        public bool TryParseSequences(byte[] codes,
                                      out Primitives.ByteNumber[] cids)
        {
            var index = 0;
            List<Primitives.ByteNumber> resultCids
                    = new List<Primitives.ByteNumber>();

            // Each pass consumes one code, trying lengths 1 to 4 and taking the shortest one whose
            // codespace contains the bytes at index. For example, with a 1-byte range 00–80 and a
            // 2-byte range 8140–FEFE, bytes 41 81 40 split into 41 and then 8140.
            while (index < codes.Length)
            {
                var byteCount = 1;
                for (; byteCount <= 4; byteCount++)
                {
                    var found = false;
                    if (codespaceRanges.ContainsKey(byteCount))
                    {
                        if (codespaceRanges[byteCount].Any(range => range.IsInRange(codes, index, byteCount)))
                        {
                            resultCids.Add(ByteArrayToInt(codes, index, byteCount));
                            found = true;
                            index += byteCount;
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
                // The loop only runs past 4 when no length matched, so the whole parse fails and
                // earlier codes are discarded.
                if (byteCount > 4)
                {
                    cids = Array.Empty<Primitives.ByteNumber>();
                    return false;
                }
            }
            cids = resultCids.ToArray();
            return true;
        }

        private static Primitives.ByteNumber ByteArrayToInt(byte[] a,
                                                            int i,
                                                            int c)
        {
            // Copies the bytes so the new number does not share the caller's array.
            var b = new byte[c];
            for (var j = 0; j < c; j++)
            {
                b[j] = a[i + j];
            }
            return new Primitives.ByteNumber(b);
        }

        public bool TryJoinBytes(Primitives.ByteNumber[] cids,
                                 out byte[] codes)
        {
            var isOriginal = true;
            using (var os = new MemoryStream())
            {
                foreach (var cid in cids)
                {
                    // Codes outside the codespace are dropped from the output rather than written,
                    // so the byte array can be shorter than the input implies.
                    if (IsOriginalCode(cid))
                    {
                        os.Write(cid.GetBytes(), 0, cid.GetBytes().Length);
                    }
                    else
                    {
                        isOriginal = false;
                    }
                }
                codes = os.ToArray();
            }
            return isOriginal;
        }

        public bool TryGetBytes(Primitives.ByteNumber cid,
                                out byte[] code)
        {
            // The bytes are copied whether or not the code is in the codespace; the return value
            // only reports membership.
            code = new byte[cid.GetBytes().Length];
            Array.Copy(cid.GetBytes(),
                       code,
                       cid.GetBytes().Length);
            return IsOriginalCode(cid);
        }

        public bool TryToText(Primitives.ByteNumber[] codes,
                              out string ucs)
        {
            var success = true;
            var sb = new StringBuilder();
            foreach (var c in codes)
            {
                char[] targetChars;
                if (TryToChars(c, out targetChars))
                {
                    sb.Append(targetChars);
                }
                else
                {
                    // On a miss TryToChars returns a one-element array holding the default char,
                    // so each unmapped code adds a single '\0' to the text.
                    sb.Append(targetChars);
                    success = false;
                }
            }
            ucs = sb.ToString();
            return success;
        }

        public bool TryToChars(Primitives.ByteNumber code,
                               out char[] ucs)
        {
            foreach (var mapping in doubleByteMappings)
            {
                // The first map that can translate the code backwards supplies the Unicode bytes;
                // since maps are stored newest first, later additions override earlier ones.
                if (mapping.TryTranslateBack(code, out Primitives.ByteNumber unicodeBytes))
                {
                    // Unicode bytes are read as big-endian 16-bit units; an odd trailing byte is
                    // dropped by the integer division, so 3 bytes give 1 char.
                    ucs = new char[unicodeBytes.GetByteCount() / 2];
                    for (var i = 0; i < unicodeBytes.GetByteCount() / 2; i++)
                    {
                        // CID -> UTF-16BE
                        var utf16Bytes = new byte[2];
                        // The pair is reversed before BitConverter.ToChar, which reads in machine
                        // byte order; on a little-endian machine bytes 00 41 become {41, 00} and
                        // yield 'A'.
                        utf16Bytes[0] = unicodeBytes.GetBytes()[i * 2 + 1];
                        utf16Bytes[1] = unicodeBytes.GetBytes()[i * 2];
                        var c = BitConverter.ToChar(utf16Bytes, 0);
                        ucs[i] = c;
                    }
                    return true;
                }
            }
            ucs = new char[1]; // avoid creating zero-length arrays
            return false;
        }

        public bool TryParseText(string str,
                                 out Primitives.ByteNumber[] codes)
        {
            var success = true;
            // One code per UTF-16 char, so a surrogate pair is looked up as two separate chars.
            codes = new Primitives.ByteNumber[str.Length];
            for (var i = 0; i < str.Length; i++)
            {
                Primitives.ByteNumber code;
                if (!TryFromChar(str[i], out code))
                {
                    // The fallback code from TryFromChar is kept so the output array has no null
                    // gaps.
                    codes[i] = code;
                    success = false;
                }
                else
                {
                    codes[i] = code;
                }
            }
            return success;
        }

        public bool TryFromCode(uint code, out Primitives.ByteNumber cid)
        {
            // The number handed in is first passed through the helper with InstanceHolder12.Slot2,
            // and the result is what the maps are searched with.
            var ourCode = new Primitives.ByteNumber(InstanceHolder12.IqHOmc6U8O5(code, InstanceHolder12.Slot2));

            foreach (var m in doubleByteMappings)
            {
                // The first map, newest first, that translates forward wins.
                if (m.TryTranslate(ourCode, out Primitives.ByteNumber unicodeBytes))
                {
                    cid = unicodeBytes;
                    return true;
                }
            }

            cid = ourCode;
            return false;
        }

        public bool TryFromChar(char ch, out Primitives.ByteNumber code)
        {
            // The char's own value becomes the lookup key and also the fallback result when no map
            // matches.
            var ourCode = new Primitives.ByteNumber(ch);

            foreach (var m in doubleByteMappings)
            {
                if (m.TryTranslate(ourCode, out Primitives.ByteNumber unicodeBytes))
                {
                    code = unicodeBytes;
                    return true;
                }
            }

            code = ourCode;
            return false;
        }

        public bool TryDecodeBytes(byte[] codes,
                                   out string ucs)
        {
            Primitives.ByteNumber[] cids;
            // The compound & does not short-circuit, so the second step always runs and its out
            // value is always assigned. If parsing fails, the second step gets an empty array and
            // ucs ends up empty.
            var success = TryParseSequences(codes, out cids);
            success &= TryToText(cids, out ucs);
            return success;
        }

        public bool TryEncodeText(string str, out byte[] codes)
        {
            Primitives.ByteNumber[] cids;
            // Chars with no mapping fall back to their own value, and TryJoinBytes then drops them
            // if that value lies outside the codespace.
            var success = TryParseText(str, out cids);
            success &= TryJoinBytes(cids, out codes);
            return success;
        }

        public bool TryEncodeChar(char ch, out byte[] code)
        {
            Primitives.ByteNumber cid;
            var success = TryFromChar(ch, out cid);
            // Both steps always run; the result is true only if the char was mapped and the
            // resulting code lies in the codespace.
            success &= TryGetBytes(cid, out code);
            return success;
        }

        public bool TryEncodeCodes(uint[] cids, out byte[] codes)
        {
            Primitives.ByteNumber[] c;
            // CIDs with no reverse mapping become 2-byte numbers and are then kept or dropped by
            // the codespace check in TryJoinBytes.
            var success = TryToSequences(cids, out c);
            success &= TryJoinBytes(c, out codes);
            return success;
        }

        public bool TryEncodeCode(uint cid, out byte[] code)
        {
            Primitives.ByteNumber c;
            var success = TryToSequence(cid, out c);
            success &= TryGetBytes(c, out code);
            return success;
        }

        public bool TryDecodeToCodes(byte[] codes, out uint[] cids)
        {
            Primitives.ByteNumber[] c;
            // A failed parse leaves an empty code array, so the CID array comes back empty too.
            var success = TryParseSequences(codes, out c);
            success &= TryToCodes(c, out cids);
            return success;
        }

        public bool TryDecodeCodesToText(uint[] cids, out string ucs)
        {
            Primitives.ByteNumber[] c;
            var success = TryToSequences(cids, out c);
            success &= TryToText(c, out ucs);
            return success;
        }

        public bool TryCodeToChars(uint cid, out char[] c)
        {
            Primitives.ByteNumber c1;
            // If the CID has no reverse mapping, its 2-byte fallback is still looked up as a code
            // for text.
            var success = TryToSequence(cid, out c1);
            success &= TryToChars(c1, out c);
            return success;
        }

        public bool TryTextToCodes(string str, out uint[] cids)
        {
            Primitives.ByteNumber[] c;
            var success = TryParseText(str, out c);
            success &= TryToCodes(c, out cids);
            return success;
        }

        public bool TryCharToCode(char c, out uint cid)
        {
            Primitives.ByteNumber c1;
            var success = TryFromChar(c, out c1);
            success &= TryToCode(c1, out cid);
            return success;
        }

        internal void AddByteRule(byte[] start, byte[] end)
        {
            var range = new Codespaces.CodespaceRange(start, end);
            // Ranges are grouped by match length so IsOriginalCode and TryParseSequences can check
            // one length at a time.
            if (codespaceRanges.ContainsKey(range.GetLengthOfMatch()))
            {
                codespaceRanges[range.GetLengthOfMatch()].Add(range);
            }
            else
            {
                codespaceRanges.Add(range.GetLengthOfMatch(), new List<Codespaces.CodespaceRange>
                {
                    range
                });
            }
        }

        internal void AddCharMapping(byte[] code,
                                     byte[] base_str,
                                     byte[] unicode)
        {
            // Inserting at the front gives this map priority over every map added before it.
            doubleByteMappings.Insert(0, new RangeMaps.ByteRangeMap(code, base_str, unicode));
        }

        internal void AddCharSequenceMapping(byte[] code,
                                             byte[] base_str,
                                             byte[][] exceptionUnicodes)
        {
            doubleByteMappings.Insert(0, new RangeMaps.ByteRangeMap(code, base_str, exceptionUnicodes));
        }

        internal void AddCodePointMapping(byte[] from, byte[] to, ushort cid)
        {
            var singleByteMapping = new PrefixedRanges.PrefixedRangeMap(from, to, cid);
            if (singleByteMappings.ContainsKey(from.Length))
            {
                // Front insertion makes the newest map win over overlapping earlier ones, because
                // TryToCode stops at the first map that contains the code.
                singleByteMappings[from.Length].Insert(0, singleByteMapping);
            }
            else
            {
                singleByteMappings.Add(from.Length, new List<PrefixedRanges.PrefixedRangeMap>
                {
                    singleByteMapping
                });
            }
        }
    }
}
