using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CharacterData
{
    /// <summary>
    /// Adobe character names.
    /// </summary>
    internal class CharacterName
    {
        /// <summary>
        /// All chraracter set from names. Keys are character names; values are characters.
        /// </summary>
        public static readonly Dictionary<string, CharacterName> byName;
        /// <summary>
        /// All chraracter set from Unicode. Keys are Unicode; values are characters.
        /// </summary>
        public static readonly Dictionary<uint, CharacterName> byCode;
        /// <summary>
        /// The code of this character code.
        /// </summary>
        private char[] codePoints;
        /// <summary>
        /// The name of this character code.
        /// </summary>
        private string name;

        /// <summary>
        /// The instance for .notdef.
        /// </summary>
        private static readonly CharacterName unknown;

        static CharacterName()
        {
            // Initialize the dictionaries for converting between Unicode and character names.
            byName = new Dictionary<string, CharacterName>();
            // byCode is created but never filled here, so lookups by code go through
            // FindByCodePoint.
            byCode = new Dictionary<uint, CharacterName>();
            // Set the instance for .notdef.
            unknown = new CharacterName(".notdef", ".notdef");
            // Read the resource data and convert to the dictionaries.
            var r = Assets.Font.Properties.Resources.CharacterNames;
            var q = 0;
            // Each record is a length byte, that many ASCII name bytes, a count byte, then count
            // UTF-16 chars read in machine byte order, two bytes each.
            while (q < r.Length)
            {
                // Read the name.
                var a = r[q++];
                var u = System.Text.Encoding.ASCII.GetString(r, q, a);
                q += a;
                // Read the Unicode set.
                var b = r[q++];
                var e = new char[b];
                for (int y = 0; y < b; y++) e[y] = BitConverter.ToChar(r, q + y * 2);
                // Make the instance.
                var n = new CharacterName(u, e);
                // Dictionary.Add throws on a duplicate name, so the resource must list each name
                // once or the type fails to initialize.
                byName.Add(u, n);
                q += b * 2;
            }
        }

        /// <summary>
        /// Gets the code of this character code.
        /// </summary>
        public char[] GetCodePoints()
        {
            return codePoints;
        }

        /// <summary>
        /// Sets the code of this character code.
        /// </summary>
        private void SetCodePoints(char[] value)
        {
            codePoints = value;
        }

        /// <summary>
        /// Gets or sets the name of this character code.
        /// </summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CharacterName"/> class.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="unicode">The code of this character code.</param>
        private CharacterName(string name, char[] unicode)
        {
            SetCodePoints(unicode);
            Name = name;
        }

        /// <summary>
        /// Gets the instance for .notdef.
        /// </summary>
        /// <returns>Character code.</returns>
        public static CharacterName GetUnknown()
        {
            return unknown;
        }

        private CharacterName(string name, string unicode)
        {
            SetCodePoints(unicode.ToCharArray());
            Name = name;
        }

        /// <summary>
        /// Gets value whether this is .notdef.
        /// </summary>
        /// <returns></returns>
        public bool IsUnknown()
        {
            // Compares by reference, so only the shared instance counts as unknown, not some other
            // object that has the same name.
            return this == GetUnknown();
        }

        /// <summary>
        /// Gets the character name from a Unicode.
        /// </summary>
        /// <param name="unicode">The Unicode.</param>
        /// <returns>Character name.</returns>
        public static CharacterName FindByCodePoint(uint unicode)
        {
            // A linear scan that only matches names mapping to a single char; multi-char names
            // never match, and any value above 0xFFFF never matches.
            foreach (var c in byName.Values)
                if (c.GetCodePoints().Length == 1 && c.GetCodePoints()[0] == unicode)
                    return c;
            // Returns null when nothing matches, unlike FindByName, which falls back to the
            // .notdef instance.
            return null;
        }

        /// <summary>
        /// Gets the character from a character name.
        /// </summary>
        /// <param name="name">The character name.</param>
        /// <returns>Character.</returns>
        public static CharacterName FindByName(string name)
        {
            if (!byName.TryGetValue(name, out var r))
                return GetUnknown();
            return r;
        }
    }
}
