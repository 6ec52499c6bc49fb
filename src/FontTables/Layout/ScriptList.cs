using System.Collections.Generic;

namespace FontTables.Layout
{
    /// <summary>
    /// Maps a 4-byte tag to a feature-list subtable, with a lookup for one built-in default tag.
    /// </summary>
    internal class ScriptList
	{
		private readonly uint defaultTag;

		private readonly Dictionary<uint, FontTables.Layout.ScriptTable> subtables;

		public ScriptList(FontFile.FontReader reader)
		{
			this.defaultTag = 1145457748U;
			this.subtables = new Dictionary<uint, FontTables.Layout.ScriptTable>();
			long start = reader.GetPosition();
			ushort count = reader.ReadUInt16();
			for (int i = 0; i < (int)count; i++)
			{
				// Offsets are 16-bit and relative to the start of this directory.
				uint key = reader.ReadUInt32();
				ulong offset = (ulong)reader.ReadUInt16();
				// The position is saved and restored so the next record is read right after the
				// current one.
				reader.PushPosition();
				reader.Seek((long)((ulong)start + offset));
				FontTables.Layout.ScriptTable value = new FontTables.Layout.ScriptTable(reader);
				// Add throws on a duplicate tag.
				this.subtables.Add(key, value);
				reader.PopPosition();
			}
		}

		public FontTables.Layout.ScriptTable GetSubtable(uint tag)
		{
			FontTables.Layout.ScriptTable result;
			if (this.subtables.TryGetValue(tag, out result))
			{
				return result;
			}
			// Returns null for an unknown tag, so callers must check.
			return null;
		}

		public FontTables.Layout.ScriptTable GetPreferredSubtable()
		{
			// Returns null if the font has no entry for the default tag.
			return this.GetSubtable(this.defaultTag);
		}
	}
}
