// Stand-in for TallComponents.PDF.Rasterizer (not served here), its own reading of a PDF file:
// reads one PDF object (number, name, string, array, dictionary, reference, keyword) at a time.
// Names are strings without the slash, strings are their raw bytes, dictionaries are
// Dictionary<string, object>, arrays List<object>, numbers double.
using System.Collections.Generic;
using System.Text;

namespace TallComponents.PDF.Rasterizer
{
    internal class PdfParser
    {
        private readonly byte[] data;

        internal PdfParser(byte[] data, int position)
        {
            this.data = data;
            Position = position;
        }

        internal int Position { get; set; }

        /// <summary>
        /// A bare word of the file other than true, false and null, such as obj or stream.
        /// </summary>
        internal class Keyword
        {
            internal Keyword(string text)
            {
                Text = text;
            }

            internal string Text { get; }
        }

        private static bool IsWhite(byte b) => b == 0 || b == 9 || b == 10 || b == 12 || b == 13 || b == 32;

        private static bool IsDelimiter(byte b) => b == '(' || b == ')' || b == '<' || b == '>' || b == '[' || b == ']' || b == '{' || b == '}' || b == '/' || b == '%';

        internal void SkipWhite()
        {
            while (Position < data.Length)
            {
                byte b = data[Position];
                if (IsWhite(b))
                {
                    Position++;
                }
                else if (b == '%')
                {
                    while (Position < data.Length && data[Position] != 10 && data[Position] != 13)
                        Position++;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The next object; "n g R" is read as one reference. Past the end of the data, null.
        /// </summary>
        internal object ReadObject()
        {
            object token = ReadToken();
            if (token is double number && number == System.Math.Floor(number))
            {
                int saved = Position;
                object second = ReadToken();
                if (second is double && (double)second == System.Math.Floor((double)second) && ReadToken() is Keyword keyword && keyword.Text == "R")
                    return new PdfReference((int)number);
                Position = saved;
            }
            return token;
        }

        private object ReadToken()
        {
            SkipWhite();
            if (Position >= data.Length)
                return null;
            byte b = data[Position];
            switch ((char)b)
            {
                case '/':
                    Position++;
                    return ReadName();
                case '(':
                    return ReadLiteralString();
                case '[':
                    Position++;
                    return ReadArray();
                case '<':
                    if (Position + 1 < data.Length && data[Position + 1] == '<')
                    {
                        Position += 2;
                        return ReadDictionary();
                    }
                    return ReadHexString();
                case ']':
                case '>':
                case ')':
                case '{':
                case '}':
                    // A closing delimiter where an object is expected: returned as a keyword so
                    // that the caller's loop can stop on it.
                    Position++;
                    if (b == '>' && Position < data.Length && data[Position] == '>')
                        Position++;
                    return new Keyword(((char)b).ToString());
            }
            int start = Position;
            while (Position < data.Length && !IsWhite(data[Position]) && !IsDelimiter(data[Position]))
                Position++;
            string word = Encoding.ASCII.GetString(data, start, Position - start);
            if (word.Length == 0)
            {
                Position++;
                return new Keyword(((char)b).ToString());
            }
            if (double.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
                return value;
            switch (word)
            {
                case "true":
                    return true;
                case "false":
                    return false;
                case "null":
                    return null;
                default:
                    return new Keyword(word);
            }
        }

        private string ReadName()
        {
            var name = new StringBuilder();
            while (Position < data.Length && !IsWhite(data[Position]) && !IsDelimiter(data[Position]))
            {
                byte b = data[Position++];
                if (b == '#' && Position + 1 < data.Length && int.TryParse(Encoding.ASCII.GetString(data, Position, 2), System.Globalization.NumberStyles.HexNumber, null, out int code))
                {
                    name.Append((char)code);
                    Position += 2;
                }
                else
                {
                    name.Append((char)b);
                }
            }
            return name.ToString();
        }

        private byte[] ReadLiteralString()
        {
            int start = ++Position;
            int depth = 1;
            while (Position < data.Length)
            {
                byte b = data[Position++];
                if (b == '\\')
                    Position++;
                else if (b == '(')
                    depth++;
                else if (b == ')' && --depth == 0)
                    break;
            }
            int end = System.Math.Min(Position, data.Length);
            var raw = new byte[System.Math.Max(0, end - 1 - start)];
            System.Array.Copy(data, start, raw, 0, raw.Length);
            return raw;
        }

        /// <summary>
        /// The hex digits are returned as they stand, with no pairs turned into bytes and no white
        /// space removed, unlike a PDF reader, which gives the bytes that a hex string encodes.
        /// </summary>
        private byte[] ReadHexString()
        {
            int start = ++Position;
            while (Position < data.Length && data[Position] != '>')
                Position++;
            var raw = new byte[Position - start];
            System.Array.Copy(data, start, raw, 0, raw.Length);
            Position++;
            return raw;
        }

        private List<object> ReadArray()
        {
            var list = new List<object>();
            while (true)
            {
                SkipWhite();
                if (Position >= data.Length)
                    return list;
                if (data[Position] == ']')
                {
                    Position++;
                    return list;
                }
                object item = ReadObject();
                if (item is Keyword keyword && (keyword.Text == ">" || keyword.Text == "endobj"))
                    return list;
                list.Add(item);
            }
        }

        private Dictionary<string, object> ReadDictionary()
        {
            var dictionary = new Dictionary<string, object>();
            while (true)
            {
                SkipWhite();
                if (Position >= data.Length)
                    return dictionary;
                if (data[Position] == '>')
                {
                    Position += Position + 1 < data.Length && data[Position + 1] == '>' ? 2 : 1;
                    return dictionary;
                }
                object key = ReadToken();
                if (key is not string name)
                {
                    if (key is Keyword keyword && keyword.Text == "endobj")
                        return dictionary;
                    continue;
                }
                dictionary[name] = ReadObject();
            }
        }
    }
}
