/*
 * Maps a string key for each of the 256 byte codes back to that code. The constructor fills the
 * table once, and Dictionary.Add throws if two codes produce the same key.
 */
using System.Collections.Generic;
using Runtime;

namespace ByteLookups
{
    internal class ByteLookupTable
    {
        private readonly Dictionary<string, int> _table;

        public Dictionary<string, int> Table
            => _table;

        public ByteLookupTable()
        {
            StartupController.Initialize();
            _table = new Dictionary<string, int>();

            for (int code = 0; code < 256; code++)
            {
                // The key is built from a one-byte array derived from code, and code itself is
                // stored as the value.
                Table.Add(GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.ntehQGgE6Wh), new byte[] { InstanceHolder74.IqHOmc6U8O5(code, InstanceHolder74.Slot1) }, GraphHolder.Secondary), code);
            }
        }
    }
}
