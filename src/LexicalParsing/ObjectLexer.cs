/*
 * Turns the bytes of a readable, seekable stream into a sequence of TypeValuePair tokens: names,
 * literal and hex strings, array and dictionary brackets, integers and reals, comments, and
 * keywords (including the Boolean and Null kinds). The static tables classify all 256 byte values
 * once, and every reader consults them rather than comparing characters inline. NextToken skips
 * whitespace and dispatches on the first byte to one private reader. Most readers consume bytes
 * until they hit one that cannot belong to the token, then seek back one byte so that byte starts
 * the next token. The stream position is the only state carried between tokens, apart from the
 * name scratch buffer reused by ReadName.
 */
using App.Errors;
using Pdf.Utilities;
using System;
using System.IO;
using System.Text;

namespace LexicalParsing
{
    internal class ObjectLexer
    {
        /// <summary>
        /// Scratch space reused by every ReadName call on this instance. With 1023 bytes, indexes 0
        /// to 1022 can be filled; ReadName throws before a 1024th byte would be stored.
        /// </summary>
        private readonly byte[] nameBuffer = new byte[1023];

        /// <summary>
        /// True for bytes that may appear inside a keyword or name: every value except the ten
        /// delimiters and six whitespace bytes cleared in the static constructor. '#' stays
        /// regular; ReadName gives it its escape meaning.
        /// </summary>
        public static readonly bool[] RegularChars = new bool[256];

        /// <summary>
        /// Marks the ten ASCII delimiter bytes ( ) &lt; &gt; [ ] { } / %; each of these is also
        /// cleared in RegularChars.
        /// </summary>
        public static readonly bool[] Delimiters = new bool[256];

        /// <summary>
        /// Marks NUL, tab, LF, form feed, CR and space. NextToken skips them and ReadHexString
        /// ignores them between digits.
        /// </summary>
        public static readonly bool[] Whitespace = new bool[256];

        /// <summary>
        /// True only for ASCII '0' to '9'; ReadNumber uses it to decide whether a byte extends the
        /// number.
        /// </summary>
        public static readonly bool[] Digits = new bool[256];

        /// <summary>
        /// Holds 10 to the power -n for n from 0 to 6, indexed by the count of fraction digits.
        /// </summary>
        private static readonly double[] PowersOfTen;

        /// <summary>
        /// Maps a byte to its hex digit value 0 to 15, accepting upper and lower case, or to -1 for
        /// any non-hex byte, so a single lookup both validates and converts.
        /// </summary>
        protected static readonly int[] HexDigitValues;

        /// <summary>
        /// Must support reading and seeking, because the readers step back one byte after reading
        /// the byte that ends a token.
        /// </summary>
        protected Stream BaseStream;

        /// <summary>
        /// Starts every byte as regular, with no other class and no hex value, then overrides
        /// specific bytes. Because delimiters and whitespace are removed from RegularChars, no byte
        /// is both regular and a delimiter.
        /// </summary>
        static ObjectLexer()
        {
            HexDigitValues = new int[256];
            for (int i = 0; i < 256; i++)
            {
                ObjectLexer.RegularChars[i] = true;
                ObjectLexer.Delimiters[i] = false;
                ObjectLexer.Whitespace[i] = false;
                ObjectLexer.Digits[i] = false;
                ObjectLexer.HexDigitValues[i] = -1;
            }
            // Delimiter bytes are ( ) < > [ ] { } / % in ASCII.
            ObjectLexer.Delimiters[40] = true;
            ObjectLexer.Delimiters[41] = true;
            ObjectLexer.Delimiters[60] = true;
            ObjectLexer.Delimiters[62] = true;
            ObjectLexer.Delimiters[91] = true;
            ObjectLexer.Delimiters[93] = true;
            ObjectLexer.Delimiters[123] = true;
            ObjectLexer.Delimiters[125] = true;
            ObjectLexer.Delimiters[47] = true;
            ObjectLexer.Delimiters[37] = true;
            ObjectLexer.RegularChars[40] = false;
            ObjectLexer.RegularChars[41] = false;
            ObjectLexer.RegularChars[60] = false;
            ObjectLexer.RegularChars[62] = false;
            ObjectLexer.RegularChars[91] = false;
            ObjectLexer.RegularChars[93] = false;
            ObjectLexer.RegularChars[123] = false;
            ObjectLexer.RegularChars[125] = false;
            ObjectLexer.RegularChars[47] = false;
            ObjectLexer.RegularChars[37] = false;
            // Whitespace bytes are NUL, tab, LF, form feed, CR and space.
            ObjectLexer.Whitespace[0] = true;
            ObjectLexer.Whitespace[9] = true;
            ObjectLexer.Whitespace[10] = true;
            ObjectLexer.Whitespace[12] = true;
            ObjectLexer.Whitespace[13] = true;
            ObjectLexer.Whitespace[32] = true;
            ObjectLexer.RegularChars[0] = false;
            ObjectLexer.RegularChars[9] = false;
            ObjectLexer.RegularChars[10] = false;
            ObjectLexer.RegularChars[12] = false;
            ObjectLexer.RegularChars[13] = false;
            ObjectLexer.RegularChars[32] = false;
            ObjectLexer.Digits[48] = true;
            ObjectLexer.Digits[49] = true;
            ObjectLexer.Digits[50] = true;
            ObjectLexer.Digits[51] = true;
            ObjectLexer.Digits[52] = true;
            ObjectLexer.Digits[53] = true;
            ObjectLexer.Digits[54] = true;
            ObjectLexer.Digits[55] = true;
            ObjectLexer.Digits[56] = true;
            ObjectLexer.Digits[57] = true;
            // ASCII '0' to '9' map to 0 to 9.
            ObjectLexer.HexDigitValues[48] = 0;
            ObjectLexer.HexDigitValues[49] = 1;
            ObjectLexer.HexDigitValues[50] = 2;
            ObjectLexer.HexDigitValues[51] = 3;
            ObjectLexer.HexDigitValues[52] = 4;
            ObjectLexer.HexDigitValues[53] = 5;
            ObjectLexer.HexDigitValues[54] = 6;
            ObjectLexer.HexDigitValues[55] = 7;
            ObjectLexer.HexDigitValues[56] = 8;
            ObjectLexer.HexDigitValues[57] = 9;
            // 'A' to 'F' map to 10 to 15, and 'a' to 'f' below map to the same values.
            ObjectLexer.HexDigitValues[65] = 10;
            ObjectLexer.HexDigitValues[66] = 11;
            ObjectLexer.HexDigitValues[67] = 12;
            ObjectLexer.HexDigitValues[68] = 13;
            ObjectLexer.HexDigitValues[69] = 14;
            ObjectLexer.HexDigitValues[70] = 15;
            ObjectLexer.HexDigitValues[97] = 10;
            ObjectLexer.HexDigitValues[98] = 11;
            ObjectLexer.HexDigitValues[99] = 12;
            ObjectLexer.HexDigitValues[100] = 13;
            ObjectLexer.HexDigitValues[101] = 14;
            ObjectLexer.HexDigitValues[102] = 15;
            ObjectLexer.PowersOfTen = new double[7]
            {
                1.0,
                0.1,
                0.01,
                0.001,
                0.0001,
                1E-05,
                1E-06
            };
        }

        /// <summary>
        /// Rejects streams that cannot read or cannot seek, throwing a plain Exception. It does not
        /// reposition the stream, so the first token starts at its current position.
        /// </summary>
        public ObjectLexer(Stream stream)
        {
            if (!stream.CanRead)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(75632));
            }
            if (!stream.CanSeek)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(75674));
            }
            BaseStream = stream;
        }

        public Stream GetBaseStream()
        {
            return BaseStream;
        }

        /// <summary>
        /// Returns null when only whitespace or nothing remains. A leading '+', '-', '.' or digit
        /// goes to ReadNumber. Any byte without its own case goes to ReadKeyword, so a stray ')',
        /// '{' or '}' raises a PageException there. '[' and ']' become ArrayStart and ArrayEnd
        /// without reading further.
        /// </summary>
        public TypeValuePair NextToken()
        {
            int current = BaseStream.ReadByte();
            while (current != -1 && ObjectLexer.Whitespace[current])
            {
                current = BaseStream.ReadByte();
            }
            if (current == -1)
            {
                return null;
            }
            switch (current)
            {
                case 47:
                    return ReadName();
                case 40:
                    return ReadLiteralString();
                case 91:
                    return new TypeValuePair(TypeValuePair.PairKind.ArrayStart, null);
                case 93:
                    return new TypeValuePair(TypeValuePair.PairKind.ArrayEnd, null);
                case 60:
                    return ReadDictionaryStartOrHexString();
                case 62:
                    return ReadDictionaryEnd();
                case 43:
                case 45:
                case 46:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    return ReadNumber(current);
                case 37:
                    return ReadComment(current);
                default:
                    return ReadKeyword(current);
            }
        }

        /// <summary>
        /// Calls NextToken repeatedly, discarding Comment tokens, and returns the first other
        /// token, or null at end of stream.
        /// </summary>
        public TypeValuePair NextSignificantToken()
        {
            TypeValuePair token = NextToken();
            while (token != null && token.Type == TypeValuePair.PairKind.Comment)
            {
                token = NextToken();
            }
            return token;
        }

        /// <summary>
        /// The '%' byte passed in is stored as part of the text. Bytes are collected up to CR, LF
        /// or end of stream. A line-end byte is pushed back, so the next NextToken call skips it as
        /// whitespace. ASCII decoding replaces bytes above 127 with '?'.
        /// </summary>
        private TypeValuePair ReadComment(int current)
        {
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                while (true)
                {
                    bool atEnd = current == -1;
                    if (!atEnd && current != 10 && current != 13)
                    {
                        memoryStream.WriteByte((byte)current);
                    }
                    else
                    {
                        if (atEnd)
                        {
                            break;
                        }
                        BaseStream.Seek(-1L, SeekOrigin.Current);
                        break;
                    }
                    current = BaseStream.ReadByte();
                }
                byte[] bytes = memoryStream.ToArray();
                string @string = Encoding.ASCII.GetString(bytes, 0, bytes.Length);
                return new TypeValuePair(TypeValuePair.PairKind.Comment, @string);
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// The buffer starts at 128 bytes and doubles whenever it fills, so keyword length is not
        /// capped. The error position reported is the one after the offending first byte was read.
        /// After the terminator is pushed back, the text is compared ordinally with three looked-up
        /// strings to yield Boolean false, Boolean true or Null. Any other text becomes a Keyword
        /// token.
        /// </summary>
        private TypeValuePair ReadKeyword(int current)
        {
            byte[] array = new byte[128];
            int length = 0;
            if (!ObjectLexer.RegularChars[current])
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(75716);
                long position = BaseStream.Position;
                throw new PageException(string.Concat(message, position.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
            }
            while (true)
            {
                bool atEnd = current == -1;
                if (!atEnd && ObjectLexer.RegularChars[current])
                {
                    if (length == array.Length)
                    {
                        Array.Resize(ref array, array.Length * 2);
                    }
                    array[length++] = (byte)current;
                }
                else
                {
                    if (atEnd)
                    {
                        break;
                    }
                    BaseStream.Seek(-1L, SeekOrigin.Current);
                    break;
                }
                current = BaseStream.ReadByte();
            }
            string text = Encoding.ASCII.GetString(array, 0, length);
            if (string.Equals(text, ResourceKeyProvider.StringLookup.GetMessage(75766), StringComparison.Ordinal))
            {
                return new TypeValuePair(TypeValuePair.PairKind.Boolean, false);
            }
            if (string.Equals(text, ResourceKeyProvider.StringLookup.GetMessage(75780), StringComparison.Ordinal))
            {
                return new TypeValuePair(TypeValuePair.PairKind.Boolean, true);
            }
            if (string.Equals(text, ResourceKeyProvider.StringLookup.GetMessage(75792), StringComparison.Ordinal))
            {
                return new TypeValuePair(TypeValuePair.PairKind.Null, null);
            }
            return new TypeValuePair(TypeValuePair.PairKind.Keyword, text);
        }

        /// <summary>
        /// The integer and fraction digits are accumulated separately as whole numbers, with
        /// fractionDigits counting the latter. Example "-3.25": whole 3, fraction 25, digits 2. The
        /// sign is applied to both parts, giving -3 + (-25 × 0.01) = -3.25. A lone "+" or "-"
        /// yields Integer 0, and a lone "." yields Real 0.
        /// </summary>
        private TypeValuePair ReadNumber(int current)
        {
            bool hasDecimalPoint = false;
            bool negative = false;
            double fraction = 0;
            int whole = 0;
            int fractionDigits = 0;
            // The sign byte is consumed here; a leading '.' or digit is left in current for the
            // loop to process.
            if (current != 43)
            {
                if (current == 45)
                {
                    negative = true;
                    current = BaseStream.ReadByte();
                }
            }
            else
            {
                current = BaseStream.ReadByte();
            }
            while (true)
            {
                bool atEnd = current == -1;
                // Only the first '.' is accepted. A second '.' falls through to the terminator
                // branch and is pushed back, so "1.2.3" reads as 1.2 followed by a token starting
                // at ".3".
                if (current == 46 && !hasDecimalPoint)
                {
                    hasDecimalPoint = true;
                }
                else if (!atEnd && ObjectLexer.Digits[current])
                {
                    if (hasDecimalPoint)
                    {
                        fraction *= 10;
                        fraction += current - 48;
                        fractionDigits++;
                    }
                    else
                    {
                        whole *= 10;
                        whole += current - 48;
                    }
                }
                else
                {
                    if (atEnd)
                    {
                        break;
                    }
                    BaseStream.Seek(-1L, SeekOrigin.Current);
                    break;
                }
                current = BaseStream.ReadByte();
            }
            if (negative)
            {
                // Negating both parts keeps them adding in the same direction when combined below.
                whole = -whole;
                fraction = -fraction;
            }
            if (hasDecimalPoint)
            {
                // A fraction of zero, as in "5.00", returns the integer part as a Real without
                // scaling.
                if (fraction == 0)
                {
                    return new TypeValuePair(TypeValuePair.PairKind.Real, (double)whole);
                }
                double value = (double)whole + (double)fraction * GetPowerOfTen(fractionDigits);
                return new TypeValuePair(TypeValuePair.PairKind.Real, value);
            }
            return new TypeValuePair(TypeValuePair.PairKind.Integer, whole);
        }

        /// <summary>
        /// Uses the table for 0 to 6 digits and Math.Pow otherwise. For example, 8 fraction digits
        /// give 1e-8.
        /// </summary>
        private static double GetPowerOfTen(int digits)
        {
            if (digits >= 7 || digits < 0)
            {
                return Math.Pow(10.0, (double)(-digits));
            }
            return ObjectLexer.PowersOfTen[digits];
        }

        /// <summary>
        /// Requires a second '&gt;' right after the first. Any other byte is consumed, not pushed
        /// back, before the PageException is thrown.
        /// </summary>
        private TypeValuePair ReadDictionaryEnd()
        {
            int current = BaseStream.ReadByte();
            if (current == 62)
            {
                return new TypeValuePair(TypeValuePair.PairKind.DictionaryEnd, null);
            }
            string message = ResourceKeyProvider.StringLookup.GetMessage(75804);
            long position = BaseStream.Position;
            throw new PageException(string.Concat(message, position.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
        }

        /// <summary>
        /// "&lt;&lt;" yields DictionaryStart. Otherwise the byte just read is the first content
        /// byte of a hex string and is handed over; for "&lt;4F&gt;" that byte is '4'.
        /// </summary>
        private TypeValuePair ReadDictionaryStartOrHexString()
        {
            int current = BaseStream.ReadByte();
            if (current != 60)
            {
                return ReadHexString(current);
            }
            return new TypeValuePair(TypeValuePair.PairKind.DictionaryStart, null);
        }

        /// <summary>
        /// Whitespace between digits is skipped, and any other non-hex byte or end of stream
        /// throws. Digits are paired high then low. Example "&lt;4F6&gt;": 0x4F is written, then
        /// the unpaired 6 is padded with a low nibble of 0 to give 0x60. The closing '&gt;' is
        /// consumed, and "&lt;&gt;" yields an empty array.
        /// </summary>
        private TypeValuePair ReadHexString(int current)
        {
            int highDigit = -1;
            bool haveHighDigit = false;
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                while (current != 62)
                {
                    bool atEnd = current == -1;
                    if (atEnd || !ObjectLexer.Whitespace[current])
                    {
                        if (atEnd || ObjectLexer.HexDigitValues[current] == -1)
                        {
                            string message = ResourceKeyProvider.StringLookup.GetMessage(75836);
                            long position = BaseStream.Position;
                            throw new PageException(string.Concat(message, position.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
                        }
                        if (!haveHighDigit)
                        {
                            highDigit = current;
                        }
                        else
                        {
                            memoryStream.WriteByte((byte)(ObjectLexer.HexDigitValues[highDigit] * 16 + ObjectLexer.HexDigitValues[current]));
                        }
                        // Toggling after each digit makes odd-numbered digits high nibbles and
                        // even-numbered ones complete a byte.
                        haveHighDigit = !haveHighDigit;
                    }
                    current = BaseStream.ReadByte();
                }
                if (haveHighDigit && highDigit != -1)
                {
                    memoryStream.WriteByte((byte)(ObjectLexer.HexDigitValues[highDigit] * 16));
                }
                return new TypeValuePair(TypeValuePair.PairKind.HexString, memoryStream.ToArray());
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Called after '(' with depth 1. Unescaped nested parentheses are kept as content and
        /// counted, and the string ends when the depth returns to 0, without storing that final
        /// ')'. Example "(a(b)c)" yields the bytes a(b)c. End of stream before the close throws.
        /// </summary>
        private TypeValuePair ReadLiteralString()
        {
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                int depth = 1;
                bool done = false;
                int current = BaseStream.ReadByte();
                while (depth != -1 && !done)
                {
                    if (current == -1)
                    {
                        throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(75880));
                    }
                    // CR and CRLF are both stored as a single LF. The continue skips the write at
                    // the bottom because the byte is already stored and current already advanced.
                    if (current == 13)
                    {
                        memoryStream.WriteByte(10);
                        current = BaseStream.ReadByte();
                        if (current == 10)
                        {
                            current = BaseStream.ReadByte();
                        }
                        continue;
                    }
                    if (current == 40)
                    {
                        depth++;
                    }
                    else if (current == 41)
                    {
                        if (--depth == 0)
                        {
                            done = true;
                            continue;
                        }
                    }
                    else if (current == 92)
                    {
                        // An escaped parenthesis bypasses the depth branches above, so it is
                        // stored without affecting nesting. A result of -1 is a line continuation
                        // and writes nothing.
                        current = ReadEscape();
                        if (current == -1)
                        {
                            current = BaseStream.ReadByte();
                            continue;
                        }
                    }
                    memoryStream.WriteByte((byte)current);
                    current = BaseStream.ReadByte();
                }
                return new TypeValuePair(TypeValuePair.PairKind.String, memoryStream.ToArray());
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Called after '/'. Reads regular bytes, turning '#' plus two hex digits into one byte:
        /// "/A#20B" yields 41 20 42. A missing or non-hex digit after '#' throws. A '/' followed
        /// directly by a delimiter or whitespace yields an empty name.
        /// </summary>
        private TypeValuePair ReadName()
        {
            int length = 0;
            int current;
            for (current = BaseStream.ReadByte(); current != -1 && ObjectLexer.RegularChars[current]; current = BaseStream.ReadByte())
            {
                // Checked before each store, so at most 1023 bytes fit, matching nameBuffer's
                // size.
                if (length > 1022)
                {
                    string message = ResourceKeyProvider.StringLookup.GetMessage(75932);
                    long position = BaseStream.Position;
                    throw new PageException(string.Concat(message, position.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
                }
                if (current == 35)
                {
                    int high = BaseStream.ReadByte();
                    if (high == -1 || ObjectLexer.HexDigitValues[high] == -1)
                    {
                        string message2 = ResourceKeyProvider.StringLookup.GetMessage(75966);
                        long position2 = BaseStream.Position;
                        throw new PageException(string.Concat(message2, position2.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
                    }
                    int low = BaseStream.ReadByte();
                    if (low == -1 || ObjectLexer.HexDigitValues[low] == -1)
                    {
                        string message3 = ResourceKeyProvider.StringLookup.GetMessage(75966);
                        long position3 = BaseStream.Position;
                        throw new PageException(string.Concat(message3, position3.ToString(), ResourceKeyProvider.StringLookup.GetMessage(7148)));
                    }
                    nameBuffer[length++] = (byte)(ObjectLexer.HexDigitValues[high] * 16 + ObjectLexer.HexDigitValues[low]);
                }
                else
                {
                    nameBuffer[length++] = (byte)current;
                }
            }
            // The terminating byte, often the '/' of the next name or a bracket, is pushed back
            // for NextToken. At end of stream nothing was consumed, so no seek is done.
            if (current != -1)
            {
                BaseStream.Seek(-1L, SeekOrigin.Current);
            }
            // The result is copied out because nameBuffer is overwritten by the next ReadName
            // call.
            byte[] array = new byte[length];
            Array.Copy(nameBuffer, 0, array, 0, length);
            return new TypeValuePair(TypeValuePair.PairKind.Name, array);
        }

        /// <summary>
        /// Reads the byte after a backslash. n, r, t, b and f become LF, CR, tab, backspace and
        /// form feed, while ( ) and backslash stand for themselves. 0 to 7 start an octal escape.
        /// CR, CRLF or LF return -1 to mark a line continuation. Any other byte is returned as is,
        /// dropping the backslash; end of stream also returns -1 through that path.
        /// </summary>
        private int ReadEscape()
        {
            int current = BaseStream.ReadByte();
            switch (current)
            {
                case 110:
                    return 10;
                case 114:
                    return 13;
                case 116:
                    return 9;
                case 98:
                    return 8;
                case 102:
                    return 12;
                case 40:
                    return 40;
                case 41:
                    return 41;
                case 92:
                    return 92;
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                    return ReadOctalEscape(current);
                // A CR continuation may be followed by LF, which is consumed. Any other byte is
                // pushed back so it stays in the string.
                case 13:
                    current = BaseStream.ReadByte();
                    if (current != 10)
                    {
                        BaseStream.Seek(-1L, SeekOrigin.Current);
                    }
                    return -1;
                case 10:
                    return -1;
                default:
                    return current;
            }
        }

        /// <summary>
        /// Reads up to three octal digits, stopping at the first non-octal byte and pushing it
        /// back. "\101" gives 1×64 + 0×8 + 1 = 65, and "\5x" gives 5 with 'x' left to read. The
        /// value can reach 511 for "\777". The caller's byte cast keeps the low 8 bits, giving 255.
        /// </summary>
        private int ReadOctalEscape(int firstDigit)
        {
            int value = firstDigit - 48;
            int current = BaseStream.ReadByte();
            if (current > 47 && current < 56)
            {
                value = value * 8 + current - 48;
                current = BaseStream.ReadByte();
                if (current > 47 && current < 56)
                {
                    value = value * 8 + current - 48;
                }
                else
                {
                    BaseStream.Seek(-1L, SeekOrigin.Current);
                }
            }
            else
            {
                BaseStream.Seek(-1L, SeekOrigin.Current);
            }
            return value;
        }
    }
}
