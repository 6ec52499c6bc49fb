using System.Collections.Generic;

namespace FontTables.Layout
{
    /// <summary>
    /// Maps a 4-byte script tag to its Script table, with a lookup for one built-in default tag
    /// (DFLT).
    /// </summary>
    internal class ScriptList
	{
		private readonly uint defaultTag;

		private readonly Dictionary<uint, FontTables.Layout.ScriptTable> scriptRecords;

		public ScriptList(FontFile.FontReader reader)
		{
			this.defaultTag = 1145457748U;
			this.scriptRecords = new Dictionary<uint, FontTables.Layout.ScriptTable>();
			long start = reader.GetPosition();
			ushort scriptCount = reader.ReadUInt16();
			for (int i = 0; i < (int)scriptCount; i++)
			{
				// Offsets are 16-bit and relative to the start of this script list.
				uint scriptTag = reader.ReadUInt32();
				ulong scriptOffset = (ulong)reader.ReadUInt16();
				// The position is saved and restored so the next record is read right after the
				// current one.
				reader.PushPosition();
				reader.Seek((long)((ulong)start + scriptOffset));
				FontTables.Layout.ScriptTable value = new FontTables.Layout.ScriptTable(reader);
				// Add throws on a duplicate tag.
				this.scriptRecords.Add(scriptTag, value);
				reader.PopPosition();
			}
		}

		public FontTables.Layout.ScriptTable GetScript(uint tag)
		{
			FontTables.Layout.ScriptTable result;
			if (this.scriptRecords.TryGetValue(tag, out result))
			{
				return result;
			}
			// Returns null for an unknown tag, so callers must check.
			return null;
		}

		public FontTables.Layout.ScriptTable GetDefaultScript()
		{
			// Returns null if the font has no entry for the default tag.
			return this.GetScript(this.defaultTag);
		}
	}
}
